/*
 * List item view for one help question. When the list hands it a view model, it binds the question
 * text and the click button to that VmItemHelpQues. ComponentName returns a fixed string equal to
 * the class name.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Views;
using System.Linq.Expressions;
using Loxodon.Framework.Contexts;
using Loxodon.Framework.Binding.Proxy;
using Loxodon.Framework.Binding.Enums;
using Loxodon.Framework.Commands;
using Loxodon.Framework.Localizations;
using Loxodon.Framework.Localizations.Tables.Sources;
using Loxodon.Framework.Services;



using QFramework;
using QFramework.Example;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.UI.Extensions;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding.Enums;
using Loxodon.Framework.Binding.Proxy;
using Loxodon.Framework.Binding.Proxy.Targets;
using Loxodon.Framework.Commands;
using Loxodon.Framework.Contexts;
using Loxodon.Framework.Localizations;
using Loxodon.Framework.Localizations.Tables.Sources;
using Loxodon.Framework.Services;
using Loxodon.Framework.Views;

//mono  type:UIItemHelpQues

public class UIItemHelpQues : UIElement {

		private BindingSet<UIItemHelpQues, VmItemHelpQues> bsItemHelp;
		public Text TxtQues;
		public Button BtnClick;


		public override string ComponentName{
			get{
				return "UIItemHelpQues";
			}
		}

		/// <summary>
		/// The base binding runs first. The cast to VmItemHelpQues gives a usable view model only
		/// when the list built items of that type, as VmMyHelpCenter does through
		/// SetListItem&lt;HelpListData, VmItemHelpQues&gt;. Build after both binds makes the text
		/// and click handler live.
		/// </summary>
		public override void BindVm(VmBase viewmode) {
			base.BindVm(viewmode);

		bsItemHelp = this.CreateBindingSet<UIItemHelpQues, VmItemHelpQues>(viewmode as VmItemHelpQues);
		bsItemHelp.Bind(TxtQues).For(v => v.text).To(vm => vm.TxtQues.Value);
		bsItemHelp.Bind(BtnClick).For(v => v.onClick).To(vm => vm.BtnClick.OnBtn);
		bsItemHelp.Build();

		}
		
	}
