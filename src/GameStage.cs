using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The current stage of the game (login, character select/create, city, dungeon), a component of
/// the "Stage" object. It holds the scene's objects by type and id, and the square sectors of the
/// ground they stand in.
/// </summary>
public class GameStage : MonoBehaviour
{
    /// <summary>
    /// One square of the ground, SECTOR_SIZE wide, and the objects standing in it: column c along
    /// x, row r along z (DartMng reads them as ground coordinates).
    /// </summary>
    public class Sector
    {
        public int r;
        public int c;
        public List<InteractiveObject> objects = new List<InteractiveObject>();

        public Sector(int _c, int _r)
        {
            c = _c;
            r = _r;
        }

        public Vector3 Center(float _y)
        {
            return new Vector3((c + 0.5f) * SECTOR_SIZE, _y, (r + 0.5f) * SECTOR_SIZE);
        }
    }

    public const float SECTOR_SIZE = 1f;

    public SceneMng sceneMng;

    protected int sceneID = 0;
    protected Dictionary<ObjectType, Dictionary<ulong, InteractiveObject>> objectDic = new Dictionary<ObjectType, Dictionary<ulong, InteractiveObject>>();
    protected Dictionary<long, Sector> sectorDic = new Dictionary<long, Sector>();

    public int SceneID
    {
        get { return sceneID; }
    }

    public SceneType SceneType
    {
        get
        {
            SceneRef sceneRef = sceneID > 0 ? ConfigMng.Instance.GetSceneRef(sceneID) : null;
            return sceneRef == null ? SceneType.NONE : sceneRef.sort;
        }
    }

    public InteractiveObject GetObject(ObjectType _type, ulong _id)
    {
        Dictionary<ulong, InteractiveObject> dic;
        InteractiveObject obj;
        if (objectDic.TryGetValue(_type, out dic) && dic.TryGetValue(_id, out obj) && obj != null)
        {
            return obj;
        }
        return null;
    }

    public List<InteractiveObject> GetObjects(ObjectType _type)
    {
        Dictionary<ulong, InteractiveObject> dic;
        return objectDic.TryGetValue(_type, out dic) ? new List<InteractiveObject>(dic.Values) : new List<InteractiveObject>();
    }

    public void AddObject(InteractiveObject _obj)
    {
        Dictionary<ulong, InteractiveObject> dic;
        if (!objectDic.TryGetValue(_obj.typeID, out dic))
        {
            dic = new Dictionary<ulong, InteractiveObject>();
            objectDic[_obj.typeID] = dic;
        }
        dic[_obj.id] = _obj;
        UpdateSector(_obj);
    }

    public void RemoveObject(InteractiveObject _obj)
    {
        Dictionary<ulong, InteractiveObject> dic;
        if (objectDic.TryGetValue(_obj.typeID, out dic))
        {
            dic.Remove(_obj.id);
        }
        if (_obj.curSector != null)
        {
            _obj.curSector.objects.Remove(_obj);
            _obj.curSector = null;
        }
    }

    /// <summary>
    /// Puts an object where the server says: ground position (x, z), facing dir degrees, at height y.
    /// </summary>
    public void PlaceGameObjectFromServer(InteractiveObject _obj, int _x, int _z, int _dir, float _y)
    {
        _obj.transform.position = new Vector3(_x, _y, _z);
        _obj.transform.localEulerAngles = new Vector3(0, _dir, 0);
        UpdateSector(_obj);
    }

    /// <summary>
    /// The sector under a position; with _create false, null where nothing has stood yet.
    /// </summary>
    public Sector GetSector(Vector3 _pos, bool _create = true)
    {
        int x = Mathf.FloorToInt(_pos.x / SECTOR_SIZE);
        int z = Mathf.FloorToInt(_pos.z / SECTOR_SIZE);
        return GetSector(x, z, _create);
    }

    protected Sector GetSector(int _x, int _z, bool _create)
    {
        long key = ((long)_x << 32) ^ (uint)_z;
        Sector sector;
        if (!sectorDic.TryGetValue(key, out sector) && _create)
        {
            sector = new Sector(_x, _z);
            sectorDic[key] = sector;
        }
        return sector;
    }

    /// <summary>
    /// Moves the object into the sector under it.
    /// </summary>
    public void UpdateSector(InteractiveObject _obj)
    {
        Sector sector = GetSector(_obj.transform.position);
        if (_obj.curSector == sector)
        {
            return;
        }
        if (_obj.curSector != null)
        {
            _obj.curSector.objects.Remove(_obj);
        }
        sector.objects.Add(_obj);
        _obj.curSector = sector;
    }

    /// <summary>
    /// Drops the stage's objects and message handlers before the stage is destroyed.
    /// </summary>
    public virtual void UnRegistAll()
    {
        if (sceneMng != null)
        {
            sceneMng.UnRegist();
        }
        objectDic.Clear();
        sectorDic.Clear();
    }

    /// <summary>
    /// Outlines every sector in use at height y.
    /// </summary>
    public void DrawSector(float _y)
    {
        foreach (Sector sector in sectorDic.Values)
        {
            Vector3 a = new Vector3(sector.c * SECTOR_SIZE, _y, sector.r * SECTOR_SIZE);
            Vector3 b = a + new Vector3(SECTOR_SIZE, 0, 0);
            Vector3 c = a + new Vector3(SECTOR_SIZE, 0, SECTOR_SIZE);
            Vector3 d = a + new Vector3(0, 0, SECTOR_SIZE);
            Gizmos.DrawLine(a, b);
            Gizmos.DrawLine(b, c);
            Gizmos.DrawLine(c, d);
            Gizmos.DrawLine(d, a);
        }
    }

    /// <summary>
    /// Around a sector (rangeX, rangeZ sectors each way), marks each sector with a sphere as large
    /// as the number of objects in it.
    /// </summary>
    public void DrawSectorObjectCountAt(Sector _center, float _y, int _rangeX, int _rangeZ)
    {
        if (_center == null)
        {
            return;
        }
        for (int x = _center.c - _rangeX; x <= _center.c + _rangeX; x++)
        {
            for (int z = _center.r - _rangeZ; z <= _center.r + _rangeZ; z++)
            {
                Sector sector = GetSector(x, z, false);
                if (sector != null && sector.objects.Count > 0)
                {
                    Gizmos.DrawSphere(sector.Center(_y), 0.2f * sector.objects.Count);
                }
            }
        }
    }
}
