/*
 * An empty panel data class that carries no fields.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;

// 我的钱包绑定微信账号界面
namespace QFramework.Example
{
    public class UiMyWXMesData : UIPanelData
    {
    }
}
