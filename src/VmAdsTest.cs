/*
 * Test view model whose BtnTxAdsWx button calls PlatformInit on the AdsMgr singleton.
 */
using QFramework;
using QFramework.Example;
using UnityEngine;

public class VmAdsTest : VmBase
{
    public VmBtn BtnTxAdsWx = new VmBtn();
    public VmBtn BtnCsjAdsWx = new VmBtn();
    public VmBtn BtnTest = new VmBtn();
    public VmAdsTest()
    {
        BtnTxAdsWx.DelOnBtn = () =>
        {
            Singleton<AdsMgr>.Instance.PlatformInit();
        };
        BtnCsjAdsWx.DelOnBtn = () =>
        {
            
        };
        BtnTest.DelOnBtn = () =>
        {
        };
    }

}
