/*
 * Holds truck rows: display name and picture, scene, monster, camp and deposit item, a number,
 * task and reward ids, a target scene, a list of Vector3 road points plus start and end points,
 * bubble ids, and activity and NPC ids.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class TruckRefTable : AssetTable
{
        public List<TruckRef> infoList = new List<TruckRef>();
}

[System.Serializable]
public class TruckRef
{
        public int id;
        public string truckName;
        public string pic;
        public int sceneId;
        public int monsterId;
        public int camp;
        public int depositItemId;
        public int number;
        public int taskid;
        public int killreward;
        public int assistsreward;
        public int targetScene;
        public List<Vector3> roadPoint = new List<Vector3>();
        public List<int> bubbleID = new List<int>();
        public Vector3 startPoint;
        public Vector3 endPoint;
        public int activitieId;
        public int npcId;
}
