/*
 * Sends signed POST requests to Host plus an endpoint name, decrypts the reply with AES, and
 * parses it as JSON into an InfoBase subtype. PostOnce and PostRepeat both go through Post, which
 * returns the decrypted text, or null on any failure. HandleMsg turns that text into T and reacts
 * to the error fields. UserToken is shared static state that every request reads.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using Loxodon.Framework.Asynchronous;
using QFramework;
using QFramework.Example;
using UnityEngine;
using UnityEngine.Networking;

public class ToolsHttp
{
    public static string Host = "https://service.example/api/";
    private const int TimeWaitOut = 5;
    private const string AesKey = "AES_KEY_16_CHARS";
    /// <summary>
    /// This value is sent as the user-token header on every request and stays empty until it is
    /// assigned.
    /// </summary>
    public static string UserToken = "";

    /// <summary>
    /// Makes a single attempt; a failed Post yields null, which HandleMsg turns into a default T.
    /// </summary>
    public static async Task<T> PostOnce<T>(string kind,string body="") where T:InfoBase,new()
    {
        var result= await Post(kind, body);
        return HandleMsg<T>(result);
    }
    /// <summary>
    /// Loops on Post until the reply is non-empty, so timeouts and HTTP or network errors trigger
    /// another request immediately.
    /// </summary>
    public static async Task<T> PostRepeat<T>(string kind,string body="") where T:InfoBase,new()
    {
        string result="";
        while (result.IsNullOrEmpty())
        {
            result= await Post(kind, body);
        }
        return HandleMsg<T>(result);
    }

    private static T HandleMsg<T>(string result) where T:InfoBase,new()
    {
        // A default T is returned whenever the reply is empty or JsonUtility throws on it.
        T info = new T();
        if (result.IsNotNullAndEmpty())
        {
            try
            {
                info = JsonUtility.FromJson<T>(result);
                // Code -201 runs the logout button handler of the settings view model before the
                // success check.
                if (-201 == info.code)
                {
                    VmCenter.GetVm<VmMySetting>().BtnLogout.DelOnBtn();
                }
                if (!info.success)
                {
                    UiCenter.Instance.ShowToast(info.msg);
                }
                return info;
            }
            catch 
            {

                return info;
            }
        }
        return info;
    }

    private static async Task<string> Post(string kind,string body="")
    {
        string url = Host + kind;
        UnityWebRequest unityWebRequest = UnityWebRequest.Post(url,body);
        // A non-empty body replaces the default upload handler with its raw UTF-8 bytes, so the
        // string is sent unchanged as form data.
        if (!string.IsNullOrEmpty(body))
        {
            
            unityWebRequest.chunkedTransfer = true;
            unityWebRequest.uploadHandler =
                new UploadHandlerRaw(Encoding.UTF8.GetBytes(body));
            unityWebRequest.uploadHandler.contentType = "application/x-www-form-urlencoded";
        }
        
        unityWebRequest.timeout = TimeWaitOut;
        var headers = new Dictionary<string, string>();
        //随机字符
        headers.Add("signaturenonce", RandomString());
        //时间戳
        headers.Add("timestamp",String.Format("{0}",CLMath.GetUnixTime()));
        //签名
        headers["signature"] =GetSignature(headers,body.ToString());
        
        // These two headers are added after the signature is computed, so they are not part of
        // what is signed.
        headers.Add("app-system","and"+DataMng.Instance.mNowVersion);
        headers.Add("user-token", UserToken);
        foreach (var key in headers.Keys)
        {
            unityWebRequest.SetRequestHeader(key,headers[key]);
        }
        try
        {
            await unityWebRequest.SendWebRequest();

            if (!unityWebRequest.isHttpError && !unityWebRequest.isNetworkError)
            {
                // Base64 or decryption failures throw here and are caught below, which gives null
                // just as HTTP errors do.
                var result = RijndaelDecrypt(unityWebRequest.downloadHandler.text, AesKey);
                Debug.Log(kind + "==>" + result);
                return result;
                
            }
            else
            {
                Debug.Log(unityWebRequest.error);
                Debug.Log(unityWebRequest.responseCode);
                return null;
            }
        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
            return null;

        }
    }

    private static string RandomString()
    {
        var str = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";
        String result = "";
        for (int i = 0; i < 8; i++)
        {
            result += str[UnityEngine.Random.Range(0, str.Length)];
        }
        return result;
    }
    private static long GetUnixTime()
    {
        DateTime localTime = DateTime.Now;

       DateTime utcTime = localTime.ToUniversalTime();//获取当前UTC时间
       // 621355968000000000 is the tick count at the Unix epoch, and one second is 10,000,000
       // ticks, so the result is whole Unix seconds.
       return (utcTime.Ticks-621355968000000000)/10000000;
      
    }
    
    /// <summary>
    /// Merges the headers with body pairs split on '&amp;' and '=', sorts them by key, joins them
    /// as k=v&amp;k=v, appends a fixed suffix and hashes the result. For example, nonce abc,
    /// timestamp 100 and body b=2&amp;a=1 give a=1&amp;b=2&amp;signaturenonce=abc&amp;timestamp=100
    /// before the suffix.
    /// </summary>
    private static string GetSignature(in Dictionary<string, string> dic,string body="")
    {
        var allParams = new Dictionary<string, string>();
        allParams.AddRange(dic);
        if (body.IsNotNullAndEmpty())
        {
            var strings = body.Split('&');
            foreach (var str in strings)
            {
                var array = str.Split('=');
                // Pieces without exactly one '=' are skipped, and a body key that equals a header
                // key makes Add throw.
                if (array.Length==2)
                {
                    allParams.Add(array[0],array[1]);
                }
            }
        }
        List<KeyValuePair<string, string>> sortedParams = new List<KeyValuePair<string, string>>(allParams);
        sortedParams.Sort((s1, s2) =>
        {
            return s1.Key.CompareTo(s2.Key);
        });
        var sb = new StringBuilder();
        foreach (var kv in sortedParams)//转换成 a=1&b=2
        {
            sb.Append(kv.Key + "=" + kv.Value + "&");
        }
        sb.Remove(sb.Length - 1, 1);
        
        return SHA1(sb.ToString()+"SIGN_SALT");
    }
    private static string SHA1(string content)
    {
        // Lowercases the hex digest, so the signature that is sent is 40 lowercase hex characters.
        return SHA1(content, Encoding.UTF8).ToLower();
    }

    /// <summary>
    /// SHA1 加密，返回大写字符串
    /// </summary>
    private static string SHA1(string content, Encoding encode)
    {
        try
        {
            System.Security.Cryptography.HashAlgorithm sha1 = new System.Security.Cryptography.SHA1CryptoServiceProvider();
            byte[] bytes_in = encode.GetBytes(content);
            byte[] bytes_out = sha1.ComputeHash(bytes_in);
            sha1.Dispose();
            // BitConverter gives pairs such as AB-CD, and removing the dashes leaves plain hex.
            string result = BitConverter.ToString(bytes_out);
            result = result.Replace("-", "");
            return result;
        }
        catch (Exception ex)
        {
            throw new Exception("SHA1加密出错：" + ex.Message);
        }
    }
    /// <summary>
    /// Decrypts Base64 text with AES in ECB mode with PKCS7 padding, using the UTF-8 bytes of pKey
    /// as the key, so pKey must encode to 16, 24 or 32 bytes.
    /// </summary>
    public static string RijndaelDecrypt(string pString, string pKey)
    {
        byte[] keys = System.Text.Encoding.UTF8.GetBytes(pKey);
        byte[] encryptedBytes = System.Convert.FromBase64String(pString);

        System.Security.Cryptography.SymmetricAlgorithm rijndael = new System.Security.Cryptography.RijndaelManaged();
        rijndael.Key = keys;
        rijndael.Mode = System.Security.Cryptography.CipherMode.ECB;
        rijndael.Padding = System.Security.Cryptography.PaddingMode.PKCS7;

        System.Security.Cryptography.ICryptoTransform decryptor = rijndael.CreateDecryptor();
        byte[] resultArray = decryptor.TransformFinalBlock(encryptedBytes, 0, encryptedBytes.Length);

        return System.Text.Encoding.UTF8.GetString(resultArray);
    }
}
