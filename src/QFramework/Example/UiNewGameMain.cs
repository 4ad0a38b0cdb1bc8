/*
 * Drives the main screen from the shared VmNewGameMain that VmCenter returns. OnInit binds the
 * texts, icons, progress bar, buttons and visibility flags to view-model members, then builds the
 * set. Four countdowns use a loop through the panel. The view model pushes each value into a float
 * property, whose setter calls SetTimer. SetTimer starts or stops a one-second InvokeRepeating of
 * a method that raises a UnityEvent, and that event is bound back to a view-model member. The sell
 * button sits outside the bindings: home data sets it at init, then EventOnSaleOpen updates it
 * until OnClose unregisters.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using CL;
using DG.Tweening;

namespace QFramework.Example
{
	/// <summary>
	/// The main street screen, bound to VmNewGameMain. Its four timers tick the view model once a
	/// second while their value is positive.
	/// </summary>
	public partial class UiNewGameMain : UIPanel
	{
		public const string Name = "UiNewGameMain";

		/// <summary>
		/// Image loader whose SpriteName follows the view model's HeadIcon value.
		/// </summary>
		[SerializeField] public AsyncSpriteLoader HeadIcon;
		[SerializeField] public Text TxtCoin;
		[SerializeField] public Text TxtSpeed;
		[SerializeField] public Text TxtJewel;
		[SerializeField] public Text TxtDoubleTime;
		[SerializeField] public Text TxtProsperity;
		[SerializeField] public Text TxtUpProsperity;
		[SerializeField] public Text TxtPublicityNum;
		[SerializeField] public Text TxtCountRent;
		[SerializeField] public Text TxtGetCoin;
		/// <summary>
		/// Its fillAmount follows PrgProsperity, and Unity clamps fillAmount to 0..1, so a
		/// view-model value of 1.4 shows as a full bar.
		/// </summary>
		[SerializeField] public Image PrgProsperity;

		[SerializeField] public Button BtnRank;
		[SerializeField] public Button BtnLuckyWheel;
		/// <summary>
		/// Not bound directly: the WheelAngle setter writes the view model's angle into this
		/// transform's local Euler angles.
		/// </summary>
		[SerializeField] public Transform LuckyWheel;
		[SerializeField] public Button BtnPrograssRule;
		[SerializeField] public Button BtnAddProsperous;
		[SerializeField] public Button BtnConsume;
		[SerializeField] public Button BtnPublicity;
		[SerializeField] public Button BtnDouble;
		[SerializeField] public Transform Vec3Doubel;
		[SerializeField] public Button BtnSell;
		[SerializeField] public Button BtnWerehouse;
		[SerializeField] public Button BtnAddSpeedOn;
		[SerializeField] public Button BtnAddSpeedCancel;
		/// <summary>
		/// Turned through its localEulerAngles, in degrees, from AddSpeedArrowAngle.
		/// </summary>
		[SerializeField] public Transform AddSpeedArrow;
		[SerializeField] public Button BtnDiamondDetail;
		[SerializeField] public AsyncSpriteLoader ImgActivite;
		[SerializeField] public Button BtnLimitActivitie;
		[SerializeField] public Button BtnGift;
		[SerializeField] public Button BtnGetCoin;
		[SerializeField] public Button BtnGetCoinTime;
		[SerializeField] public Button BtnGetCoinNo;
		[SerializeField] public Button BtnSignin;
		[SerializeField] public GameObject RedPoint;
		[SerializeField] public GameObject GoShowOnGreenHand;
		[SerializeField] public GameObject GoShowNormal;
		[SerializeField] public GameObject GoTargetBooth;
		[SerializeField] public GameObject GoShowOnVerify;
		[SerializeField] public GameObject BoothTips;
		[SerializeField] public GameObject EffectProsperous;
		[SerializeField] public GameObject Hand;

		/// <summary>
		/// Tick events raised by the UpdateTiemr* methods once a second while the matching timer
		/// runs. Each is bound to a view-model member in OnInit, which is how the ticks reach the
		/// view model, so they are created here before binding.
		/// </summary>
		public UnityEvent mDelTime = new UnityEvent();
		public UnityEvent mDelTimeGetCoin = new UnityEvent();
		public UnityEvent mDelTimeDouble = new UnityEvent();
		public UnityEvent mDelTimeGift = new UnityEvent();

		/// <summary>
		/// Backing field for mData; null until the mData getter or setter first touches it.
		/// </summary>
		private UiNewGameMainData mPrivateData = null;
		private BindingSet<UiNewGameMain, VmNewGameMain> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		/// <summary>
		/// All Bind calls have to come before Build, which turns the collected descriptions into
		/// live bindings.
		/// </summary>
		protected override void OnInit(IUIData uiData = null)
		{
			// Null or wrongly typed uiData falls back to new empty data, so mData is always set.
			mData = uiData as UiNewGameMainData ?? new UiNewGameMainData();
			// Kept in a local because it serves twice: as the binding source and, after Build, for
			// the extra BtnConsume listener.
			VmNewGameMain vmMain = VmCenter.GetVm<VmNewGameMain>();
			bindingSet = this.CreateBindingSet<UiNewGameMain, VmNewGameMain>(vmMain);
			bindingSet.Bind(HeadIcon).For(v => v.SpriteName).To(vm => vm.HeadIcon.Value);
			bindingSet.Bind(TxtCoin).For(v => v.text).To(vm => vm.TxtCoin.Value);
			bindingSet.Bind(TxtSpeed).For(v => v.text).To(vm => vm.TxtSpeed.Value);
			bindingSet.Bind(TxtJewel).For(v => v.text).To(vm => vm.TxtJewel.Value);
			bindingSet.Bind(TxtDoubleTime).For(v => v.text).To(vm => vm.TxtDoubleTime.Value);
			bindingSet.Bind(TxtProsperity).For(v => v.text).To(vm => vm.TxtProsperity.Value);
			bindingSet.Bind(TxtUpProsperity).For(v => v.text).To(vm => vm.TxtUpProsperity.Value);
			bindingSet.Bind(TxtPublicityNum).For(v => v.text).To(vm => vm.TxtPublicityNum.Value);
			bindingSet.Bind(TxtCountRent).For(v => v.text).To(vm => vm.TxtCountRent.Value);
			bindingSet.Bind(TxtGetCoin).For(v => v.text).To(vm => vm.TxtGetCoin.Value);
			bindingSet.Bind(PrgProsperity).For(v => v.fillAmount).To(vm => vm.PrgProsperity.Value);

			// Buttons follow one pattern: onClick goes to the view model's OnBtn command and
			// interactable to its Interactable flag. For some, the GameObject's active state also
			// follows a separate Go* or Show* flag.
			bindingSet.Bind(BtnRank).For(v => v.onClick).To(vm => vm.BtnRank.OnBtn);
			bindingSet.Bind(BtnRank).For(v => v.interactable).To(vm => vm.BtnRank.Interactable.Value);
			bindingSet.Bind(BtnRank.gameObject).For(v => v.activeSelf).To(vm => vm.GoBtnRank.Value);
			bindingSet.Bind(BtnLuckyWheel).For(v => v.onClick).To(vm => vm.BtnLuckyWheel.OnBtn);
			bindingSet.Bind(BtnLuckyWheel).For(v => v.interactable).To(vm => vm.BtnLuckyWheel.Interactable.Value);
			bindingSet.Bind(BtnLuckyWheel.gameObject).For(v => v.activeSelf).To(vm => vm.GoBtnLuckyWheel.Value);
			// Targets this panel's WheelAngle property rather than a component, so the setter can
			// forward the angle to LuckyWheel.
			bindingSet.Bind(this).For(v => v.WheelAngle).To(vm => vm.WheelVec3.Value);
			bindingSet.Bind(BtnPrograssRule).For(v => v.onClick).To(vm => vm.BtnPrograssRule.OnBtn);
			bindingSet.Bind(BtnPrograssRule).For(v => v.interactable).To(vm => vm.BtnPrograssRule.Interactable.Value);
			bindingSet.Bind(BtnAddProsperous).For(v => v.onClick).To(vm => vm.BtnAddProsperous.OnBtn);
			bindingSet.Bind(BtnAddProsperous).For(v => v.interactable).To(vm => vm.BtnAddProsperous.Interactable.Value);
			bindingSet.Bind(BtnConsume).For(v => v.onClick).To(vm => vm.BtnConsume.OnBtn);
			bindingSet.Bind(BtnConsume).For(v => v.interactable).To(vm => vm.BtnConsume.Interactable.Value);
			bindingSet.Bind(BtnPublicity).For(v => v.onClick).To(vm => vm.BtnPublicity.OnBtn);
			bindingSet.Bind(BtnPublicity).For(v => v.interactable).To(vm => vm.BtnPublicity.Interactable.Value);
			bindingSet.Bind(BtnPublicity.gameObject).For(v => v.activeSelf).To(vm => vm.GoBtnPublicity.Value);
			bindingSet.Bind(BtnDouble).For(v => v.onClick).To(vm => vm.BtnDouble.OnBtn);
			bindingSet.Bind(BtnDouble).For(v => v.interactable).To(vm => vm.BtnDouble.Interactable.Value);
			bindingSet.Bind(BtnDouble.gameObject).For(v => v.activeSelf).To(vm => vm.GoBtnDouble.Value);
			bindingSet.Bind(BtnSell).For(v => v.onClick).To(vm => vm.BtnSell.OnBtn);
			bindingSet.Bind(BtnSell).For(v => v.interactable).To(vm => vm.BtnSell.Interactable.Value);
			bindingSet.Bind(BtnWerehouse).For(v => v.onClick).To(vm => vm.BtnWerehouse.OnBtn);
			bindingSet.Bind(BtnWerehouse).For(v => v.interactable).To(vm => vm.BtnWerehouse.Interactable.Value);
			// Speed-up is held: BtnAddSpeedOn is the press and BtnAddSpeedCancel the release.
			bindingSet.Bind(BtnAddSpeedOn).For(v => v.onClick).To(vm => vm.BtnAddSpeedOn.OnBtn);
			// Both speed buttons follow the same GoAddSpeed flag, so they are shown and hidden
			// together.
			bindingSet.Bind(BtnAddSpeedOn.gameObject).For(v => v.activeSelf).To(vm => vm.GoAddSpeed.Value);
			bindingSet.Bind(BtnAddSpeedCancel).For(v => v.onClick).To(vm => vm.BtnAddSpeedCancel.OnBtn);
			bindingSet.Bind(BtnAddSpeedCancel.gameObject).For(v => v.activeSelf).To(vm => vm.GoAddSpeed.Value);
			bindingSet.Bind(AddSpeedArrow).For(v => v.localEulerAngles).To(vm => vm.AddSpeedArrowAngle.Value);
			bindingSet.Bind(BtnDiamondDetail).For(v => v.onClick).To(vm => vm.BtnDiamondDetail.OnBtn);
			bindingSet.Bind(BtnDiamondDetail).For(v => v.interactable).To(vm => vm.BtnDiamondDetail.Interactable.Value);
			bindingSet.Bind(ImgActivite).For(v => v.SpriteName).To(vm => vm.ImgActivite.Value);
			bindingSet.Bind(BtnLimitActivitie).For(v => v.onClick).To(vm => vm.BtnLimitActivitie.OnBtn);
			bindingSet.Bind(BtnLimitActivitie).For(v => v.interactable).To(vm => vm.BtnLimitActivitie.Interactable.Value);
			bindingSet.Bind(BtnLimitActivitie.gameObject).For(v => v.activeSelf).To(vm => vm.IsShowActivite.Value);
			bindingSet.Bind(BtnGift).For(v => v.onClick).To(vm => vm.BtnGift.OnBtn);
			bindingSet.Bind(BtnGift).For(v => v.interactable).To(vm => vm.BtnGift.Interactable.Value);
			bindingSet.Bind(BtnGift.gameObject).For(v => v.activeSelf).To(vm => vm.IsShowGift.Value);
			bindingSet.Bind(BtnGetCoin).For(v => v.onClick).To(vm => vm.BtnGetCoin.OnBtn);
			bindingSet.Bind(BtnGetCoin).For(v => v.interactable).To(vm => vm.BtnGetCoin.Interactable.Value);
			// The three get-coin buttons each have their own visibility flag, so the view model
			// picks which one shows.
			bindingSet.Bind(BtnGetCoin.gameObject).For(v => v.activeSelf).To(vm => vm.ShowGetCoin.Value);
			bindingSet.Bind(BtnGetCoinTime).For(v => v.onClick).To(vm => vm.BtnGetCoinTime.OnBtn);
			bindingSet.Bind(BtnGetCoinTime.gameObject).For(v => v.activeSelf).To(vm => vm.ShowBtnGetCoinTime.Value);
			bindingSet.Bind(BtnGetCoinNo).For(v => v.onClick).To(vm => vm.BtnGetCoinNo.OnBtn);
			bindingSet.Bind(BtnGetCoinNo.gameObject).For(v => v.activeSelf).To(vm => vm.ShowGetCoinNo.Value);
			bindingSet.Bind(BtnSignin).For(v => v.onClick).To(vm => vm.BtnSignin.OnBtn);
			bindingSet.Bind(BtnSignin.gameObject).For(v => v.activeSelf).To(vm => vm.IsShowSignin.Value);

			bindingSet.Bind(RedPoint).For(v => v.activeSelf).To(vm => vm.ShowRedPoint.Value);
			bindingSet.Bind(GoShowOnGreenHand).For(v => v.activeSelf).To(vm => vm.GoShowOnGreenHand.Value);
			bindingSet.Bind(GoShowNormal).For(v => v.activeSelf).To(vm => vm.GoShowNormal.Value);
			bindingSet.Bind(GoTargetBooth).For(v => v.activeSelf).To(vm => vm.GoTargetBooth.Value);
			bindingSet.Bind(GoShowOnVerify).For(v => v.activeSelf).To(vm => vm.GoShowOnVerify.Value);
			bindingSet.Bind(BoothTips).For(v => v.activeSelf).To(vm => vm.FlyBoothTips.Value);
			bindingSet.Bind(EffectProsperous).For(v => v.activeSelf).To(vm => vm.EffectProsperous.Value);
			bindingSet.Bind(Hand).For(v => v.activeSelf).To(vm => vm.GoHand.Value);

			// Each timer is a pair: the view model's value sets a property below, and the tick
			// event is bound TwoWay to a view-model member. Example: the view model sets MyTimer
			// to 30, and UpdateTiemr fires at once and then every second. Later positive values
			// change nothing, and setting 0 stops the ticks.
			bindingSet.Bind(this).For(v => v.MyTimer).To(vm => vm.MyTimer.Value);
			bindingSet.Bind(this).For(v => v.mDelTime).To(vm => vm.mDelUpdataTips).TwoWay();
			bindingSet.Bind(this).For(v => v.MyTimerGetCoin).To(vm => vm.MyTimerGetCoin.Value);
			bindingSet.Bind(this).For(v => v.mDelTimeGetCoin).To(vm => vm.mDelUpdataGetCoinTips).TwoWay();
			bindingSet.Bind(this).For(v => v.MyTimerDoubleTime).To(vm => vm.MyTimerDoubleTime.Value);
			bindingSet.Bind(this).For(v => v.mDelTimeDouble).To(vm => vm.mDelUpdataDoubleTimeTips).TwoWay();
			bindingSet.Bind(this).For(v => v.MyGiftCdTime).To(vm => vm.MyGiftCdTime.Value);
			bindingSet.Bind(this).For(v => v.mDelTimeGift).To(vm => vm.mDelGiftCd).TwoWay();
			// Anything added to the controls after Build, as the listener below is, is plain Unity
			// wiring that the binding set does not manage.
			bindingSet.Build();

			// A tap on the prosperity button is a press and a release: the release (BtnConsumeCancel)
			// clears IsPressConsume so the next tap counts again.
			BtnConsume.onClick.AddListener(vmMain.BtnConsumeCancel.OnBtn);

			// The sell button shows only once selling is unlocked (EventOnSaleOpen).
			BtnSell.gameObject.SetActive(DataMng.Instance.HomeIndex.data.possession.is_seller);
			// Registered here and unregistered in OnClose with the same method, so OnSaleOpen
			// stops reacting once the panel is closed.
			TypeEventSystem.Register<EventOnSaleOpen>(OnSaleOpen);
		}

		private void OnSaleOpen(EventOnSaleOpen e)
		{
			// e.show can be false too, so the event can hide the button again.
			BtnSell.gameObject.SetActive(e.show);
		}

		/// <summary>
		/// Shows the gift again once its cooldown has passed (VmNewGameMain.mDelGiftCd).
		/// </summary>
		public void ResetGift()
		{
			// Looks the view model up on each call. The enabled gift command and IsShowGift reach
			// BtnGift through the bindings made in OnInit.
			VmNewGameMain vmMain = VmCenter.GetVm<VmNewGameMain>();
			vmMain.BtnGift.SetEnable(true);
			vmMain.IsShowGift.Value = true;
		}

		/// <summary>
		/// Write-only: turns the lucky-wheel icon to the view model's angle.
		/// </summary>
		public Vector3 WheelAngle
		{
			// Returns zero whatever the wheel's real rotation is; only the setter carries data.
			get => Vector3.zero;
			set => LuckyWheel.localEulerAngles = value;
		}

		/// <summary>
		/// The getter always returns 0, and the setter passes a method name to SetTimer. Unity
		/// looks the method up by that string, so renaming UpdateTiemr without changing the string
		/// stops the ticks with no compile error.
		/// </summary>
		public float MyTimer
		{
			get { return 0; }
			set { SetTimer("UpdateTiemr", value); }
		}

		/// <summary>
		/// Same scheme for the get-coin countdown, ticking UpdateTiemrGetCoin.
		/// </summary>
		public float MyTimerGetCoin
		{
			get { return 0; }
			set { SetTimer("UpdateTiemrGetCoin", value); }
		}

		/// <summary>
		/// Same scheme for the double-time countdown, ticking UpdateTiemrDouble.
		/// </summary>
		public float MyTimerDoubleTime
		{
			get { return 0; }
			set { SetTimer("UpdateTiemrDouble", value); }
		}

		/// <summary>
		/// Same scheme for the gift cooldown, ticking UpdateTiemrGift.
		/// </summary>
		public float MyGiftCdTime
		{
			get { return 0; }
			set { SetTimer("UpdateTiemrGift", value); }
		}

		/// <summary>
		/// A positive value starts a one-second tick of the named method, zero or less stops it.
		/// </summary>
		private void SetTimer(string method, float value)
		{
			// Only a strictly positive value runs the tick. 0, negatives and NaN all cancel it,
			// since every comparison with NaN is false.
			if (value > 0)
			{
				// Without this guard, a view model that pushes a new positive value each second
				// would start a second repeating invoke and double the tick rate.
				if (!this.IsInvoking(method))
				{
					// A delay of 0 fires the first tick right away, then once per second of scaled
					// game time.
					this.InvokeRepeating(method, 0, 1);
				}
			}
			else
			{
				// Cancelling a method that is not being invoked does nothing, so repeated zero
				// values cost nothing.
				this.CancelInvoke(method);
			}
		}

		/// <summary>
		/// Tick target named in MyTimer's setter; it only raises mDelTime for the bound view-model
		/// member.
		/// </summary>
		protected void UpdateTiemr()
		{
			mDelTime.Invoke();
		}

		protected void UpdateTiemrGetCoin()
		{
			mDelTimeGetCoin.Invoke();
		}

		protected void UpdateTiemrDouble()
		{
			mDelTimeDouble.Invoke();
		}

		protected void UpdateTiemrGift()
		{
			mDelTimeGift.Invoke();
		}

		protected override void OnOpen(IUIData uiData = null)
		{
		}

		protected override void OnShow()
		{
		}

		protected override void OnHide()
		{
		}

		protected override void OnClose()
		{
			TypeEventSystem.UnRegister<EventOnSaleOpen>(OnSaleOpen);
		}

		/// <summary>
		/// Drops the serialized references. Setting mData to null goes through its setter and also
		/// clears the base mUIData.
		/// </summary>
		protected override void ClearUIComponents()
		{
			HeadIcon = null;
			TxtCoin = null;
			TxtSpeed = null;
			TxtJewel = null;
			TxtDoubleTime = null;
			TxtProsperity = null;
			TxtUpProsperity = null;
			TxtPublicityNum = null;
			TxtCountRent = null;
			TxtGetCoin = null;
			PrgProsperity = null;
			BtnRank = null;
			BtnLuckyWheel = null;
			LuckyWheel = null;
			BtnPrograssRule = null;
			BtnAddProsperous = null;
			BtnConsume = null;
			BtnPublicity = null;
			BtnDouble = null;
			Vec3Doubel = null;
			BtnSell = null;
			BtnWerehouse = null;
			BtnAddSpeedOn = null;
			BtnAddSpeedCancel = null;
			AddSpeedArrow = null;
			BtnDiamondDetail = null;
			ImgActivite = null;
			BtnLimitActivitie = null;
			BtnGift = null;
			BtnGetCoin = null;
			BtnGetCoinTime = null;
			BtnGetCoinNo = null;
			BtnSignin = null;
			RedPoint = null;
			GoShowOnGreenHand = null;
			GoShowNormal = null;
			GoTargetBooth = null;
			GoShowOnVerify = null;
			BoothTips = null;
			EffectProsperous = null;
			Hand = null;
			mData = null;
		}

		/// <summary>
		/// Never null: a read after ClearUIComponents yields a fresh empty UiNewGameMainData.
		/// </summary>
		public UiNewGameMainData Data
		{
			get { return mData; }
		}

		UiNewGameMainData mData
		{
			// Creates data lazily on first read and caches it.
			get { return mPrivateData ?? (mPrivateData = new UiNewGameMainData()); }
			set
			{
				// Keeps the base class's mUIData and this cache pointing at the same object.
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
