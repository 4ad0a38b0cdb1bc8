/*
 * List element component named "UiItemShop". Awake, OnBeforeDestroy and Clear have empty bodies,
 * so all its behaviour comes from UIElement.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;
using DG.Tweening;
using CL;
using Newtonsoft.Json;

namespace QFramework.Example
{
    public class UiItemShop : UIElement
    {
        public override string ComponentName => "UiItemShop";

        void Awake()
        {
        }

        protected override void OnBeforeDestroy()
        {
        }

        public void Clear()
        {
        }
    }
}
