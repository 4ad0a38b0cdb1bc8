/*
 * Declares an empty panel data type for the friendship rank panel, with no fields beyond
 * UIPanelData.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine;
using UnityEngine.UI;
using QFramework;
using QFramework.Example;
using UnityEngine.EventSystems;
namespace QFramework.Example
{
    public class UiFriendShipRankData : UIPanelData
    {
    }
}
