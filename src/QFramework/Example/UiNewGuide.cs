/*
 * A tutorial overlay panel whose widgets are driven by VmNewGuide through data bindings built once
 * in OnInit. Button clicks are forwarded to the view model's button handlers, and text and
 * visibility follow its observable fields. Step01, Step02, Step05, Step06 and PosHand serve only
 * as binding targets: when the view model changes a flag, the binding calls the setter, which
 * moves the rent button, the hand pointer or the coin button over a world object or another
 * panel's button. Their getters return constants, so values flow only from the view model to the
 * view.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace QFramework.Example
{
	using Loxodon.Framework.Binding;
	using Loxodon.Framework.Binding.Builder;


	public class UiNewGuideData : UIPanelData
	{
	}

	public class UiNewGuide : UIPanel
	{
		/// <summary>
		/// Holds the bindings between this panel and the VmNewGuide instance returned by VmCenter.
		/// </summary>
		private BindingSet<UiNewGuide, VmNewGuide> bindingSet;
		public const string Name = "UiNewGuide";
		[SerializeField]
		public Image Bg;
		[SerializeField]
		public Button BtnRent;
		[SerializeField]
		public Text TxtPrice;
		[SerializeField]
		public Text TxtTips;
		[SerializeField]
		public Button BtnJump;
		[SerializeField]
		public Text BtnTxt;
		[SerializeField]
		public Image Hand;
		[SerializeField]
		public Button BtnStart;
		[SerializeField]
		public Button BtnCoin;

		/// <summary>
		/// Backing store for mData; it is created lazily by the mData getter.
		/// </summary>
		private UiNewGuideData mPrivateData = null;

		protected override void OnInit(IUIData uiData = null)
		{
			// If uiData is null or of another type, a fresh empty data object is used instead.
			mData = uiData as UiNewGuideData ?? new UiNewGuideData();
			bindingSet = this.CreateBindingSet<UiNewGuide, VmNewGuide>(VmCenter.GetVm<VmNewGuide>());
			bindingSet.Bind(BtnRent).For(v => v.onClick).To(vm => vm.BtnRent.OnBtn);
			bindingSet.Bind(BtnJump).For(v => v.onClick).To(vm => vm.BtnJump.OnBtn);
			bindingSet.Bind(BtnStart).For(v => v.onClick).To(vm => vm.BtnStart.OnBtn);
			bindingSet.Bind(BtnCoin).For(v => v.onClick).To(vm => vm.BtnAddCoin.OnBtn);
			bindingSet.Bind(TxtTips).For(v => v.text).To(vm => vm.TxtTips.Value);
            // Binding to the panel itself routes each view model step flag into the matching
            // property setter below.
            bindingSet.Bind(this).For(v => v.Step01).To(vm => vm.SetStep01.Value);
			bindingSet.Bind(this).For(v => v.Step02).To(vm => vm.SetStep02.Value);
			bindingSet.Bind(this).For(v => v.Step05).To(vm => vm.SetStep05.Value);
			bindingSet.Bind(this).For(v => v.Step06).To(vm => vm.SetStep06.Value);
			bindingSet.Bind(this).For(v => v.PosHand).To(vm => vm.PosHand.Value);
			// Each visibility binding switches a whole GameObject on or off through activeSelf.
			bindingSet.Bind(BtnRent.gameObject).For(v => v.activeSelf).To(vm => vm.ShowRent.Value);
			bindingSet.Bind(BtnStart.gameObject).For(v => v.activeSelf).To(vm => vm.ShowStart.Value);
			bindingSet.Bind(Hand.gameObject).For(v => v.activeSelf).To(vm => vm.ShowHand.Value);
			// Build is called after every Bind call, so all the bindings declared above take
			// effect.
			bindingSet.Build();
		}

		protected override void OnOpen(IUIData uiData = null)
		{
			// Moves the panel to the last sibling so it draws above the other children of its
			// parent.
			transform.SetAsLastSibling();
		}

		protected override void OnShow()
		{

		}

		protected override void OnHide()
		{

		}

		protected override void OnClose()
		{

		}

		/// <summary>
		/// When set to true, this places the rent button and the hand near the first shop's price
		/// anchor and shows that shop's rent; a false value is ignored. The world position is
		/// projected to screen space with the main camera, then converted into local coordinates of
		/// UIRoot.Instance.Bg with the UI camera. The button is placed 20 units to the left of that
		/// point, and the hand is placed 80 units right and 80 units down from the button. For
		/// example, a projected point of (100, 50) puts the button at (80, 50) and the hand at
		/// (160, -30).
		/// </summary>
		public bool Step01
        {
            get => true;
            set
            {
                if (value == false)
                {
                    return;
                }
                // Requires ShopMng to contain at least one shop.
                var pricePos = MonoSingleton<ShopMng>.Instance.mShops[0].TranPricePos.position;
                var p = Camera.main.WorldToScreenPoint(pricePos);
				Vector2 localPoint;
				RectTransformUtility.ScreenPointToLocalPointInRectangle(UIRoot.Instance.Bg,
					p,
					UIRoot.Instance.UICamera,
					out localPoint);
                localPoint.y += 0f;
                localPoint.x -= 20f;
				BtnRent.transform.localPosition = localPoint;
                localPoint.y -= 80f;
                localPoint.x += 80f;
                Hand.transform.localPosition = localPoint;
                TxtPrice.text = MonoSingleton<ShopMng>.Instance.mShops[0].mData.rent.ToString();
            }
        }
		/// <summary>
		/// Works the same way as Step01, but for the second shop, which must exist. It also
		/// disables the backdrop image.
		/// </summary>
		public bool Step02
		{
			get => true;
			set
			{
				if (value == false)
				{
					return;
				}

				var pricePos = MonoSingleton<ShopMng>.Instance.mShops[1].TranPricePos.position;
				var p = Camera.main.WorldToScreenPoint(pricePos);
				Vector2 localPoint;
				RectTransformUtility.ScreenPointToLocalPointInRectangle(UIRoot.Instance.Bg,
					p,
					UIRoot.Instance.UICamera,
					out localPoint);
				localPoint.y += 0f;
				localPoint.x -= 20f;
				BtnRent.transform.localPosition = localPoint;
				localPoint.y -= 80f;
				localPoint.x += 80f;
				Hand.transform.localPosition = localPoint;
				TxtPrice.text = MonoSingleton<ShopMng>.Instance.mShops[1].mData.rent.ToString();
				// A disabled Image neither draws nor blocks raycasts, so objects behind the panel
				// can receive clicks.
				Bg.enabled = false;
			}
		}

		public bool Step05
		{
			get => true;
			set
			{
				if (value == false)
				{
					return;
				}
                var Dlg = transform.Find("Bg/Dlg");
				var pos = Dlg.localPosition;
				Dlg.localPosition = pos;

				// The coin button is placed exactly over the consume button of UiNewGameMain, so
				// that panel must be open. The hand is then offset by a fraction of the consume
				// button's size in world units. For a sizeDelta of (200, 100), the hand moves 0.8
				// to the right and 0.2 down.
				var consumePos = UIKit.GetPanel<UiNewGameMain>().BtnConsume.transform.position;
				var consumeSize = UIKit.GetPanel<UiNewGameMain>().BtnConsume.GetComponent<RectTransform>().sizeDelta;
				BtnCoin.transform.position = consumePos;
				consumePos.x += 4f * consumeSize.x / 1000;
				consumePos.y -= 2f * consumeSize.y / 1000;
				Hand.transform.position = consumePos;
			}
		}

		public bool Step06
        {
            get => true;
            set
            {
                if (value == false)
                {
                    return;
                }
                // Once the backdrop stops catching raycasts and the dialog is hidden, the UI
                // underneath can be clicked.
                transform.Find("Bg").GetComponent<Image>().raycastTarget = false;
                transform.Find("Bg/Dlg").gameObject.SetActive(false);
			}
        }
		/// <summary>
		/// The setter converts a world position into Bg-local UI coordinates, the same way the step
		/// setters do, and places the hand 100 units to the right of it. The getter always returns
		/// Vector3.zero.
		/// </summary>
		public Vector3 PosHand
		{
			get => Vector3.zero;
			set
			{
				var p = Camera.main.WorldToScreenPoint(value);
				Vector2 localPoint;
				RectTransformUtility.ScreenPointToLocalPointInRectangle(UIRoot.Instance.Bg,
					p,
					UIRoot.Instance.UICamera,
					out localPoint);
				localPoint.x += 100f;
				Hand.transform.localPosition = localPoint;
			}
		}

		/// <summary>
		/// Nulls every serialized reference. Setting mData to null also clears the base mUIData,
		/// and the next read of mData creates new empty data.
		/// </summary>
		protected override void ClearUIComponents()
		{
			Bg = null;
			BtnRent = null;
			TxtPrice = null;
			TxtTips = null;
			BtnJump = null;
			BtnTxt = null;
			Hand = null;
			BtnStart = null;
			BtnCoin = null;
			
			mData = null;
		}

		public UiNewGuideData Data => mData;
		
		/// <summary>
		/// The getter creates the data on first use; the setter keeps the base class's mUIData in
		/// step with the private copy.
		/// </summary>
		private UiNewGuideData mData
		{
			get { return mPrivateData ?? (mPrivateData = new UiNewGuideData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
