namespace QFramework.Example
{
	/// <summary>
	/// The scholar's question (role/scholar). A right option claims the scholar reward from the
	/// server (UiCenter.GetForRewardData role 3, which closes the view); a wrong one or close ends
	/// it. Either way the scholar walks on.
	/// </summary>
	public class VmQuestionView : VmBase
	{
		public VmString TxtQuestion = new VmString();
		public VmString TxtAward = new VmString();
		public VmList mList = new VmList();
		public VmBtn BtnClose = new VmBtn();

		public VmQuestionView()
		{
			BtnClose.DelOnBtn = () =>
			{
				BlackBg.Pop();
				TypeEventSystem.Send<EventEndQuestion>();
				BtnClose.SetEnable();
			};
		}

		public async void ShowQuestionView()
		{
			BlackBg.Push<UiQuestionView>(UILevel.PopUI, null, UILevel.PopUI);
			ParamTiny param = new ParamTiny() {role_id = DataMng.NPC.id};
			Question info = await WebUtil.Instance.RequestPost<Question>("role/scholar", param.ToJson());
			if (info.code == 1)
			{
				UpdateVm(info.data);
			}
		}

		public void UpdateVm(QuestionData data)
		{
			TxtQuestion.Value = data.question.question;
			TxtAward.Value = string.Format("答对可得{0}+{1}", VmEMSView.GetName(data.award.type), data.award.num);
			mList.SetListItem<ItemQuestionInfo, VmItemQuestionInfo>(data.question.option);
		}

		/// <summary>
		/// Answers with the option in that row of the list.
		/// </summary>
		public void Answer(int index)
		{
			ItemQuestionInfo option = (ItemQuestionInfo)mList.Value[index].mItem;
			if (option.type == 1)
			{
				UiCenter.Instance.GetForRewardData(3, "", BtnClose);
			}
			else
			{
				UiCenter.Instance.ShowToast("回答错误");
				BlackBg.Pop();
			}
			TypeEventSystem.Send<EventEndQuestion>();
		}
	}
}
