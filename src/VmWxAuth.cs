/*
 * Holds an authorization URL in SpriteAuth, set through UpdateVm for binding.
 */
using QFramework;
using QFramework.Example;
using UnityEngine;

public class VmWxAuth : VmBase
{
    public VmString SpriteAuth = new VmString();

    public VmWxAuth()
    {

    }


    public void UpdateVm(string authUrl)
    {
        SpriteAuth.Value = authUrl;
    }

}
