using System;

/// <summary>
/// Asks the procedure that is current to change to Procedure.
/// </summary>
public class EventProcedure
{
	public Type Procedure;
}

public class EventTogVal
{
	public int Index;
}

/// <summary>
/// A page opened over the main screen (show true) or went away (show false).
/// </summary>
public class EventUnderUi
{
	public bool show;
}

public class EventOnSaleOpen
{
	public bool show;
}

/// <summary>
/// What an ad did: each flag names the event, platform the ad network and IdAndroid the ad unit.
/// </summary>
public class EventAds
{
	public bool OnClick;
	public bool OnClose;
	public bool OnError;
	public bool OnReward;
	public bool OnShow;
	public int platform;
	public string IdAndroid;
	public int NumClick;
	public string MsgCode;
	public string MsgError;
}

/// <summary>
/// The courier's business is done, so the courier walks on.
/// </summary>
public class EventEndKuaiDi
{
}

public class EventEndQuestion
{
}

public class EventEndTakeOut
{
}

public class EventEndTanXian
{
}

public class EventEndTuHao
{
}
