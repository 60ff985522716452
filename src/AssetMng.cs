using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Loads assets by url from the persistent data path and hands them to a callback with an
/// EResult. A table (an AssetTable) is the JSON text of the table, an image is its file's bytes, and
/// a prefab is the engine's placeholder of that name. A loaded asset is kept per url until UnloadUrl.
/// While needWaitInit is set, a load is answered on the next frame (Update), as an asset bundle
/// would be; while it is off (a scene is being built) a load is answered at once.
/// </summary>
public class AssetMng : MonoBehaviour
{
    public static AssetMng instance;

    public static bool needWaitInit = true;

    /// <summary>
    /// A load that has been asked for. Cancelling it drops its callback.
    /// </summary>
    public class DownloadID
    {
        public string url;
        public bool isCanceled;
        public bool isDone;
        internal Action load;
    }

    protected Dictionary<string, UnityEngine.Object> loadedDic = new Dictionary<string, UnityEngine.Object>();
    protected List<DownloadID> waitingList = new List<DownloadID>();

    public void Init()
    {
        instance = this;
    }

    /// <summary>
    /// Loads url as T and calls _callBack with the asset and EResult.Success, or with null and
    /// EResult.Failed when the file is missing or does not hold a T. With _immediate, or while
    /// needWaitInit is off, the callback runs before LoadAsset returns. The last two arguments are
    /// not read.
    /// </summary>
    public DownloadID LoadAsset<T>(string url, Action<T, EResult> _callBack, bool _immediate = false, object _param1 = null, object _param2 = null) where T : UnityEngine.Object
    {
        DownloadID id = new DownloadID();
        id.url = url;
        id.load = () =>
        {
            T asset = Load(url, typeof(T)) as T;
            if (_callBack != null)
                _callBack(asset, asset != null ? EResult.Success : EResult.Failed);
        };
        if (_immediate || !needWaitInit)
            Finish(id);
        else
            waitingList.Add(id);
        return id;
    }

    /// <summary>
    /// Drops a load that has not been answered yet; a load already answered, or null, is left alone.
    /// </summary>
    public void CancelDownload(DownloadID _id)
    {
        if (_id == null || _id.isDone)
            return;
        _id.isCanceled = true;
        waitingList.Remove(_id);
    }

    /// <summary>
    /// Forgets the asset loaded from url; the next load of url reads it again.
    /// </summary>
    public void UnloadUrl(string url)
    {
        loadedDic.Remove(url);
    }

    /// <summary>
    /// Answers the loads asked for before this frame, in the order they were asked.
    /// </summary>
    void Update()
    {
        if (waitingList.Count == 0)
            return;
        List<DownloadID> list = waitingList;
        waitingList = new List<DownloadID>();
        for (int i = 0; i < list.Count; i++)
        {
            if (!list[i].isCanceled)
                Finish(list[i]);
        }
    }

    /// <summary>
    /// Loads and calls back; a callback that throws is logged, so the loads after it are still
    /// answered.
    /// </summary>
    protected void Finish(DownloadID _id)
    {
        _id.isDone = true;
        try
        {
            _id.load();
        }
        catch (Exception e)
        {
            Debug.LogError("AssetMng: " + _id.url + ": " + e);
        }
    }

    protected UnityEngine.Object Load(string url, Type _type)
    {
        UnityEngine.Object asset;
        if (loadedDic.TryGetValue(url, out asset) && asset != null && _type.IsInstanceOfType(asset))
            return asset;
        asset = null;
        if (typeof(ScriptableObject).IsAssignableFrom(_type))
        {
            if (File.Exists(url))
                asset = ScriptableObject.LoadFromJson(_type, url);
        }
        else if (typeof(Texture).IsAssignableFrom(_type))
        {
            if (File.Exists(url))
            {
                Texture2D tex = new Texture2D(0, 0);
                tex.name = Path.GetFileNameWithoutExtension(url);
                if (tex.LoadImage(File.ReadAllBytes(url)))
                    asset = tex;
            }
        }
        else
        {
            asset = Resources.Load(Path.GetFileNameWithoutExtension(url), _type);
        }
        if (asset != null)
            loadedDic[url] = asset;
        return asset;
    }

    /// <summary>
    /// The folder of path under the root that _type names, ending with the path as given; callers
    /// add the file name and extension.
    /// </summary>
    public static string GetPathWithoutExtension(string path, AssetPathType _type)
    {
        return Application.persistentDataPath + "/" + path;
    }

    /// <summary>
    /// The url of the asset bundle at path under the root that _type names.
    /// </summary>
    public static string GetPathWithExtension(string path, AssetPathType _type)
    {
        return GetPathWithoutExtension(path, _type) + ".unity3d";
    }

    /// <summary>
    /// Loads the effect prefab of that name and passes it to _callBack (null when it cannot be
    /// loaded).
    /// </summary>
    public static void GetEeffctAssetObject(string _effectName, Action<GameObject> _callBack)
    {
        instance.LoadAsset<GameObject>(GetPathWithExtension("Effect/" + _effectName, AssetPathType.PersistentDataPath), (GameObject x, EResult y) =>
        {
            if (_callBack != null)
                _callBack(y == EResult.Success ? x : null);
        });
    }
}
