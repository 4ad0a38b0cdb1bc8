/*
 * Download and unpack helpers for hot updates. LoadText posts an empty body and returns the reply
 * text. LoadZipAsync downloads a zip with GET and passes its bytes to SaveZip, which extracts each
 * entry under Application.persistentDataPath. SaveZip reports failure by returning false instead
 * of throwing, and LoadZipAsync returns false whenever the request reports an error.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using ICSharpCode.SharpZipLib.Zip;
using Loxodon.Framework.Asynchronous;
using QFramework;
using ThreadPriority = System.Threading.ThreadPriority;
using UnityEngine;
using UnityEngine.Networking;
using Logger = Loxodon.Log.Logger;
using Object = System.Object;

public class ToolsHotUpdata : Singleton<ToolsHotUpdata>
{
    private ToolsHotUpdata()
    {
    }

    private static bool IsLoadFromStreaming
    {
        // The PlayerPrefs key LoadConfigSeq defaults to 1, so the flag reads true until something
        // stores false.
        get { return PlayerPrefs.GetInt("LoadConfigSeq", 1) == 1; }
        set { PlayerPrefs.SetInt("LoadConfigSeq", value ? 1 : 0); }
    }

    /// <summary>
    /// 加载远程文本
    /// </summary>
    /// <param name="url"></param>
    /// <returns></returns>
    public static async Task<string> LoadText(string url)
    {
        UnityWebRequest mUnityWebRequest = UnityWebRequest.Post(url, "");
        await mUnityWebRequest.SendWebRequest();
        return mUnityWebRequest.downloadHandler.text;
    }


    /// <summary>
    /// 大厅资源资源更新入口处
    /// </summary>
    public static async Task<bool> LoadZipAsync(string url)
    {
        UnityWebRequest mWebRequest = UnityWebRequest.Get(url);
        UnityWebRequest finishedRequest = await mWebRequest.SendWebRequest();
        // A request error is only logged, and the method then returns false. On success it creates
        // persistentDataPath if it is missing and waits for the end of the frame before unpacking.
        if (mWebRequest.isDone)
        {
            if (mWebRequest.error != null)
            {
                Debug.Log(mWebRequest.error);
            }
            else
            {
                Debug.Log("下载成功");
                string dataPath = Application.persistentDataPath;
                Debug.Log(dataPath);
                if (!Directory.Exists(dataPath))
                {
                    Directory.CreateDirectory(dataPath);
                }
                
                await new WaitForEndOfFrame();
                // Empty ZipID unpacks straight into persistentDataPath; a failed unpack returns false.
                return SaveZip("", url, finishedRequest.downloadHandler.data, null);
            }
        }

        return false;
    }

    /// <summary>
    /// 解压压缩包数据内容
    /// </summary>
    /// <param name="ZipID"></param>
    /// <param name="ZipByte"></param>
    /// <param name="password"></param>
    /// <returns></returns>
    public static bool SaveZip(string ZipID, string url, byte[] ZipByte, string password)
    {
        bool result = true;
        FileStream fileStream = null;
        ZipInputStream zipInputStream = null;
        ZipEntry zipEntry = null;
        ZipID = Application.persistentDataPath + "/" + ZipID;
        Debug.Log(ZipID);
        if (!Directory.Exists(ZipID))
        {
            Directory.CreateDirectory(ZipID);
        }
        // The root gets a trailing separator so that the prefix test in IsInsideRoot matches whole
        // folder names. A root of /data/app/ rejects /data/apps/x, which a bare /data/app prefix
        // would accept.
        string rootPath = Path.GetFullPath(ZipID);
        if (!rootPath.EndsWith(Path.DirectorySeparatorChar.ToString()) &&
            !rootPath.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
        {
            rootPath += Path.DirectorySeparatorChar;
        }
        try
        {
            zipInputStream = new ZipInputStream(new MemoryStream(ZipByte));
            if (!string.IsNullOrEmpty(password))
            {
                zipInputStream.Password = password;
            }

            // Entries are read in sequence from the in-memory zip. Each file's bytes are copied
            // through a 2048-byte buffer until Read returns 0.
            while ((zipEntry = zipInputStream.GetNextEntry()) != null)
            {
                if (!string.IsNullOrEmpty(zipEntry.Name))
                {
                    string fileName = Path.Combine(ZipID, zipEntry.Name);
                    fileName = fileName.Replace('\\', '/');
                    // An entry whose resolved path falls outside the root, such as ../a.txt, is
                    // logged and skipped, and extraction continues with the next entry.
                    if (!IsInsideRoot(rootPath, fileName))
                    {
                        Debug.Log("Skip zip entry outside target folder: " + zipEntry.Name);
                        continue;
                    }
                    // Names ending in / are directory entries and only create a folder. File
                    // entries first create their parent folders.
                    if (fileName.EndsWith("/"))
                    {
                        Directory.CreateDirectory(fileName);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                    fileStream = File.Create(fileName);
                    int count = 2048;
                    byte[] buffer = new byte[count];
                    while (true)
                    {
                        count = zipInputStream.Read(buffer, 0, buffer.Length);
                        if (count <= 0)
                        {
                            break;
                        }
                        fileStream.Write(buffer, 0, count);
                    }
                    fileStream.Close();
                    fileStream = null;
                }
            }
        }
        catch (Exception e)
        {
            Debug.Log(e.ToString());
            result = false;
        }
        finally
        {
            if (fileStream != null)
            {
                fileStream.Close();
                fileStream.Dispose();
            }

            if (zipInputStream != null)
            {
                zipInputStream.Close();
                zipInputStream.Dispose();
            }
            if (zipEntry != null)
            {
                zipEntry = null;
            }
            GC.Collect();
            GC.Collect(1);
        }
        return result;
    }

    /// <summary>
    /// GetFullPath resolves . and .. segments first, so the ordinal, case-sensitive prefix test
    /// compares real locations against the root.
    /// </summary>
    private static bool IsInsideRoot(string rootPath, string path)
    {
        string fullPath = Path.GetFullPath(path);
        return fullPath.StartsWith(rootPath, StringComparison.Ordinal);
    }
}
