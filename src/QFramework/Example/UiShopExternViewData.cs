using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Loxodon.Framework.Binding;

namespace QFramework.Example
{
    // Generate Id:793b5074-6e92-4f76-888b-b7a37fc4b4ed
    public class UiShopExternViewData : UIPanelData
    {
    }
}
