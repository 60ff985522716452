/*
 * Holds one treasure-search point for display. The constructor loads the point's config record by
 * id, stores the server progress and refresh counters, then builds the reward preview list. Most
 * getters read the point config or fixed ParaConfig entries on every access. Multiples, rates and
 * fees are picked by how many multiple refreshes were used, shifted back one step when the last
 * refresh failed. Colored strings use bracketed hex color tags closed by [-].
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

public class SearchTreasureInfo
{
	public int id;

	public bool isEnd = false;

	public int curNum = 0;

	public int curRefreshTimes;

	/// <summary>
	/// Cap used for the remaining-refresh text; the fee, rate and multiple switches hard-code four
	/// steps of their own.
	/// </summary>
	protected int maxRefreshTimes = 4;

	protected int rewardMutiple;

	protected int refreshSuccessRate;

	/// <summary>
	/// 1 when the last multiple refresh succeeded; any other value counts as failure.
	/// </summary>
	protected int refreshMultipleSuceesssFlag;

	protected int enemyGroup;

	/// <summary>
	/// Static, so every instance shares it; a point is finished once curNum reaches it.
	/// </summary>
	public static int maxNum = 10;
	
	protected int RewardBoxID
	{
		get
		{
			return pointRefData == null ? 0 : pointRefData.rewardBoxId;
		}
	}

	protected List<int> EnemyGroupList
	{
		get
		{
			return pointRefData == null ? new List<int>() : pointRefData.enemyGroupList;
		}
	}

	protected ArcheologyPointRef pointRefData;

	public int SceneID
	{
		get
		{
			return pointRefData == null ? 0 : pointRefData.sceneId;
		}
	}

	public Vector3 MapPoint
	{
		get
		{
			return pointRefData == null ? Vector3.zero : pointRefData.coordinate;
		}
	}

	public string CurAdventureNum
	{
		get
		{
			// Shows the next attempt number, clamped to 1..10. For example, curNum 3 gives a red 4
			// over a green 10, while curNum 9 or more gives 10/10 all in green.
			int curAdventure = Mathf.Clamp(curNum + 1, 1, 10);
			if(curAdventure < maxNum)
			{
				return "[ff3334]"+curAdventure+"[-]/[33ff34]" + maxNum + "[-]";
			}
			else
			{
				return "[33ff34]"+curAdventure+"/" + maxNum + "[-]";
			}
		}
	}

	public string MapPointDes
	{
		get
		{
			string pointStr = string.Empty;
			SceneRef sceneRef = null;
			string sceneName = string.Empty;
			if(SceneID > 0)
			{
				sceneRef = ConfigMng.Instance.GetSceneRef(SceneID);
			}
			if(sceneRef != null)
			{
				sceneName = sceneRef.name;
			}
			// Only x and z of the coordinate are shown, as in the scene name followed by (12,34).
			// The name is empty when SceneID is not positive or has no scene config.
			pointStr = "(" + MapPoint.x.ToString() + "," + MapPoint.z.ToString() + ")";
			return sceneName + pointStr;
		}
	}

	public SearchTreasureInfo(int _id, int _curNum, int _prof, int _multipleTimes, int _multipleSuccess)
	{
		pointRefData = ConfigMng.Instance.GetArcheologyPointRef(_id);

		// The counters and success flag must be stored before PlayerProf, because its setter reads
		// RewardBoxID and RewardMutiple to build the rewards.
		curNum = _curNum;
		isEnd = _curNum >= maxNum;
		curRefreshTimes = _multipleTimes;
		refreshMultipleSuceesssFlag = _multipleSuccess;
		PlayerProf = _prof;
	}

	protected List<EquipmentInfo> rewardList = new List<EquipmentInfo>();

	public List<EquipmentInfo> RewardList
	{
		get
		{
			return rewardList;
		}
	}
	
	

	public string EnemyName
	{
		get
		{
			string nameStr = string.Empty;
			for(int i = 0; i < EnemyGroupList.Count; i ++)
			{
				// Zero or negative group ids are skipped. Each found name ends with CRLF, so the
				// result carries a trailing line break.
				if(EnemyGroupList[i] > 0)
				{
					ArcheologyEnemyRef enemyRef = ConfigMng.Instance.GetArcheologyEnemyRefTable(EnemyGroupList[i]);
					if(enemyRef != null)
					{
						nameStr += enemyRef.enemyName + "\r\n";
					}
				}
			}
			return nameStr;
		}
	}
	
	
	
	public int RewardMutiple
	{
		get
		{
			int rewardMut = 0;
			ParaConfigRef rewardParaRef = ConfigMng.Instance.GetParaRef(855);
			// A successful last refresh uses curRefreshTimes as the step, and a failed one drops
			// back a step. For example, 2 refreshes read parameter 856 on success and 855 on
			// failure. Zero refreshes, steps outside 1..4 or a missing parameter give 0.
			switch(curRefreshTimes <= 0 ? 0 : CurRefreshTimes)
			{
			case 1:
				rewardParaRef = ConfigMng.Instance.GetParaRef(855);
				rewardMut = rewardParaRef != null ? (int)rewardParaRef.val : 0;
				break;
			case 2:
				rewardParaRef = ConfigMng.Instance.GetParaRef(856);
				rewardMut = rewardParaRef != null ? (int)rewardParaRef.val : 0;
				break;
			case 3:
				rewardParaRef = ConfigMng.Instance.GetParaRef(857);
				rewardMut = rewardParaRef != null ? (int)rewardParaRef.val : 0;
				break;
			case 4:
				rewardParaRef = ConfigMng.Instance.GetParaRef(858);
				rewardMut = rewardParaRef != null ? (int)rewardParaRef.val : 0;
				break;
			default:
				break;
			}
			return rewardMut;
		}
	}

	public int NextRewardMutiple
	{
		get
		{
			int rewardMut = 0;
			ParaConfigRef rewardParaRef = ConfigMng.Instance.GetParaRef(855);
			// Uses the same step as RewardMutiple plus one. So 0 refreshes preview parameter 855,
			// and 4 successful refreshes reach case 5, which returns 4 directly.
			switch((curRefreshTimes <= 0 ? 0 : CurRefreshTimes) + 1)
			{
			case 1:
				rewardParaRef = ConfigMng.Instance.GetParaRef(855);
				rewardMut = rewardParaRef != null ? (int)rewardParaRef.val : 0;
				break;
			case 2:
				rewardParaRef = ConfigMng.Instance.GetParaRef(856);
				rewardMut = rewardParaRef != null ? (int)rewardParaRef.val : 0;
				break;
			case 3:
				rewardParaRef = ConfigMng.Instance.GetParaRef(857);
				rewardMut = rewardParaRef != null ? (int)rewardParaRef.val : 0;
				break;
			case 4:
				rewardParaRef = ConfigMng.Instance.GetParaRef(858);
				rewardMut = rewardParaRef != null ? (int)rewardParaRef.val : 0;
				break;
			case 5:
				rewardMut = 4;
				break;
			default:
				break;
			}
			return rewardMut;
		}
	}

	protected int CurRefreshTimes
	{
		get
		{
			return RefreshMultipleSuceesss ? curRefreshTimes : curRefreshTimes - 1;
		}
	}
	
	public string CurRefreshTimesText
	{
		get
		{
			// Remaining refreshes over the cap; for example, 1 used gives 3/4.
			return (maxRefreshTimes - curRefreshTimes) + "/" + maxRefreshTimes;
		}
	}
	
	public string RefreshSuccessRate
	{
		get
		{
			float rate = 0f;
			ParaConfigRef refreshRateRef = ConfigMng.Instance.GetParaRef(859);
			// Rate for the next refresh, read from parameters 859 to 862. After 4 refreshes no
			// case matches and 0% is shown.
			switch(curRefreshTimes + 1)
			{
			case 1:
				rate = refreshRateRef != null ? refreshRateRef.val : 0;
				break;
			case 2:
				refreshRateRef = ConfigMng.Instance.GetParaRef(860);
				rate = refreshRateRef != null ? refreshRateRef.val : 0;
				break;
			case 3:
				refreshRateRef = ConfigMng.Instance.GetParaRef(861);
				rate = refreshRateRef != null ? refreshRateRef.val : 0;
				break;
			case 4:
				refreshRateRef = ConfigMng.Instance.GetParaRef(862);
				rate = refreshRateRef != null ? refreshRateRef.val : 0;
				break;
			default:
				break;
			}
			return rate + "%";
		}
	}

	public bool RefreshMultipleSuceesss
	{
		get
		{
			return refreshMultipleSuceesssFlag == 1;
		}
	}

	public bool IsStopMultipleRefresh
	{
		get
		{
			// Stops after any failed refresh or after 4 refreshes; with no refresh yet it never
			// stops.
			if(curRefreshTimes != 0)
			{
				if(!RefreshMultipleSuceesss)
				{
					return true;
				}
				else if(curRefreshTimes == 4)
				{
					if(RefreshMultipleSuceesss)
					{
						return true;
					}
				}
			}
			return false;
		}
	}

	public int RefreshMultipleFee
	{
		get
		{
			int num = 0;
			ParaConfigRef feeRef = ConfigMng.Instance.GetParaRef(863);
			// Fee for the next refresh from parameters 863 to 866. It is 0 once 4 are used or when
			// the parameter is missing.
			switch(curRefreshTimes + 1)
			{
			case 1:
				feeRef = ConfigMng.Instance.GetParaRef(863);
				num = feeRef != null ? (int)feeRef.val : 0;
				break;
			case 2:
				feeRef = ConfigMng.Instance.GetParaRef(864);
				num = feeRef != null ? (int)feeRef.val : 0;
				break;
			case 3:
				feeRef = ConfigMng.Instance.GetParaRef(865);
				num = feeRef != null ? (int)feeRef.val : 0;
				break;
			case 4:
				feeRef = ConfigMng.Instance.GetParaRef(866);
				num = feeRef != null ? (int)feeRef.val : 0;
				break;
			default:
				break;
			}
			return num;
		}
	}

	public bool IsAlreadyClickMultipleBtn
	{
		get
		{
			return curRefreshTimes > 0;
		}
	}


	public int PlayerProf
	{
		set
		{
			int prof = value;
			List<DropContentRef> dropContentList = ConfigMng.Instance.GetDropItemListByDropId(RewardBoxID);
			List<DropContentRef> tempContent = null;
			if(dropContentList != null)
			{
				// Only the first profession in each drop entry is compared, and 0 there matches
				// every profession.
				tempContent = dropContentList.FindAll(temp => {
					return temp.profNeededList[0] == prof || temp.profNeededList[0] == 0;});
			}
			if(tempContent != null)
			{
				for(int i = 0; i < tempContent.Count; i ++)
				{
					int rewardItemId = tempContent[i].rewardItemId;
					// A multiple of 0 or less counts as 1, so 5 items at multiple 3 become 15.
					// Each assignment appends to rewardList without clearing it.
					int rewardNum = (RewardMutiple <= 0 ? 1 : RewardMutiple) * tempContent[i].rewardNum;
					rewardList.Add(new EquipmentInfo(rewardItemId, rewardNum, EquipmentBelongTo.PREVIEW, 0));
				}
			}
		}
	}
}
