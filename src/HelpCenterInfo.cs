/*
 * Serializable shapes for the help center response: a hot article list, categories that each hold
 * their own article list, and a back URL string.
 */
using System.Collections.Generic;
using System;
[Serializable]
public class HelpCenterInfo : InfoBase
{
	public HelpCenterData data;

	
}
[Serializable]
public class HelpCenterData
{
	public List<HelpListData> hot_list;
	public List<OtherHelpListData> list;
	//H5帮助中心地址
	public string back_url;
}

[Serializable]
public class HelpListData : ItemBase
{
	public int id;
	public string title;
}
[Serializable]
public class OtherHelpListData
{
	public int category_id;
	public string name;
	/// <summary>
	/// Articles in each category reuse HelpListData, so hot and category rows bind to the same item
	/// view model.
	/// </summary>
	public List<HelpListData> actile_list;
}
