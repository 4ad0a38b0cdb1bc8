/*
 * Serializable shapes for server replies and list data. InfoBase holds a status code, message,
 * timestamp and user, and reports success only when the code equals 1. User, DataBase, ItemBase
 * and InfoTest are plain field holders.
 */
using CL;
using DG.Tweening;
using UnityEngine;

[System.Serializable]
public class InfoBase
{
    public int code;
    public string msg;
    public long time;
    public User user;

    public bool success {
        get 
        {
            // Any other code, such as 0 or a negative value, counts as failure.
            return 1 == code;
        }
    }
    /// <summary>
    /// Defaults to true.
    /// </summary>
    public bool NeedUpdate = true;

    public InfoBase()
    {
       
    }
}
[System.Serializable]
public class User
{
    public string id;
    public string user_nickname;
    public string head_img;
    public int client_type;
}

[System.Serializable]
public class DataBase
{
   
    public DataBase()
    {
        
    }
}
[System.Serializable]
public class ItemBase
{
    public int mId;
    public bool mChecked;
    public bool mIsExpand;
}

[System.Serializable]
public class InfoTest
{
    public string code {
        get 
        {
            return mCode;
        }
        set
        {
            mCode = value;
        }
    }
    /// <summary>
    /// Holds "-100" until the setter assigns another value.
    /// </summary>
    string mCode = "-100";
    public string msg;
    public int time;
    public string data;
    public string user;
}
