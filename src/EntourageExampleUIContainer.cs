/*
 * Keeps a row of NewEntourageItem slots sized to MaxGridCount and fills them from a stored hero
 * list. Update, on even frames, adds up to five slots per pass and calls RefreshItems after each
 * pass. Once the slot count matches, it runs one final refresh that clears gridCountDirty. Callers
 * supply data through the public RefreshItems, which copies the list and redraws. Slot keys are
 * zero-based indexes that match positions in the hero list.
 */
using UnityEngine;
using st.net.NetBase;
using System.Collections.Generic;

public class EntourageExampleUIContainer : MonoBehaviour {

	public UIGrid pointGrid;

	/// <summary>
	/// Keyed by slot index starting at 0; hidden entries stay in the dictionary and AddOneGrid
	/// reuses them.
	/// </summary>
	public Dictionary<int, NewEntourageItem> girdDic = new Dictionary<int, NewEntourageItem>();

	protected List<NewEntourageInfo> heroList = new List<NewEntourageInfo>();

	protected int maxGridCount = 10;
	public int MaxGridCount {
		get {
			return maxGridCount;
		}
		set {
			maxGridCount = value;
		}
	}
	protected bool gridCountDirty = true;	

	void Update () {	
		// Work happens only on even frame counts; with MaxGridCount 10 and no slots, two passes of
		// five fill the row.
		if( Time.frameCount % 2 == 0 ) {
			if( girdDic.Count < maxGridCount ) {
				gridCountDirty = true;					
				RefreshGrid( 5 );
				RefreshItems();
			} else if ( maxGridCount > girdDic.Count ){
				gridCountDirty = true;
				RefreshGrid( -5 );
				RefreshItems();
			} else if( gridCountDirty ) {
				gridCountDirty = false;
				RefreshItems();
			}
		}
	}

	protected void RefreshGrid( int _addNumPerFrame ) {
		int nowcount = girdDic.Count;
		if( _addNumPerFrame > 0 ) {	
			// 显示更多
			int deltaCount = maxGridCount - nowcount;
			// Clamps the batch to the shortfall: with 8 slots and a maximum of 10, only 2 are
			// added this pass.
			_addNumPerFrame = Mathf.Min( _addNumPerFrame, deltaCount );
			if( _addNumPerFrame > 0 ) {
				// 添加该帧所需的格子
				for( int i = 0; i < _addNumPerFrame; ++i ) {
					AddOneGrid( nowcount );
					++nowcount;
				}
			}
		} else {
			// 隐藏一些格子
			int deltaCount = nowcount - maxGridCount;
			int needHideCount = Mathf.Min( Mathf.Abs( _addNumPerFrame ), deltaCount );
			if( needHideCount > 0 ) {
				// 开始隐藏格子
				for( int i = 0; i < needHideCount; ++i ) {
					HideOneGrid( nowcount );
					--nowcount;
				}
			}
		}	
	}

	private void AddOneGrid( int _index ) {
		// 如果 grid中已经拥有的话
		if( girdDic.ContainsKey( _index ) ) {
			girdDic[ _index ].SetData( null, false );
			girdDic[ _index ].gameObject.SetActive( true );
			return ;
		}
		
		NewEntourageItem curItem = NewEntourageItem.CreateNew( transform );
		if( curItem != null ) {
			// Slots are spaced 197 units apart on x, so index 3 sits at x 591 before the grid
			// repositions.
			curItem.transform.localPosition = new Vector3( 197*_index, 0, 0 );
			curItem.SetData( null, false );
			girdDic[ _index ] = curItem;
		}
		if( pointGrid != null ) {
			pointGrid.Reposition();
		}
	}
	private void HideOneGrid( int _index ) {
		if( !girdDic.ContainsKey( _index ) ) {
			Debug.LogError( "试图隐藏的格子位置已经不存在！" );
			return ;
		}
		NewEntourageItem curItem = girdDic[ _index ];
		if( curItem != null ) {
			curItem.gameObject.SetActive( false );
			curItem.SetData( null, false );
		}
		if( pointGrid != null ) {
			pointGrid.Reposition();
		}
	}

	public void RefreshItems( List<NewEntourageInfo> _eqList ) {
		// The incoming references are copied into heroList, so later changes to the caller's list
		// don't alter what is shown; null leaves the list empty and every slot hidden.
		heroList.Clear();
		if( _eqList != null ) {
			foreach( NewEntourageInfo info in _eqList ) {
				heroList.Add( info );
			}
		}
		RefreshItems();
	}

	protected void RefreshItems() {
		// Every slot is hidden first and only slots with a hero at the same index are shown again,
		// so heroes past the slot count are not displayed.
		foreach( NewEntourageItem item in girdDic.Values ) {
			if( item != null ) {
				item.gameObject.SetActive( false );
			}
		}
		// Unity's overloaded equality treats a destroyed component as null, so a destroyed
		// container stops here.
		if( this == null ) {
			return;
		}

		int i = 0;
		foreach( NewEntourageInfo info in heroList ) {
			NewEntourageItem gridItem = null;
			if( girdDic.TryGetValue( i, out gridItem ) ) {
				// With no current selection, or with GetIsfightCD set, the first hero is
				// highlighted and stored as the manager's selection, and the flag is cleared.
				// Otherwise every hero sharing the selected hero's Prof is highlighted.
				if (GameCenter.newentourageMng.CurSelectNewEntourageInfo == null || (GameCenter.newentourageMng.CurSelectNewEntourageInfo != null && GameCenter.newentourageMng.GetIsfightCD)) {
					if (i == 0) {
						gridItem.SetData(info, true);
						GameCenter.newentourageMng.CurSelectNewEntourageInfo = info;
					}else {
						gridItem.SetData(info, false);
					}
					GameCenter.newentourageMng.GetIsfightCD = false;
				}else if(GameCenter.newentourageMng.CurSelectNewEntourageInfo != null) {
					if (info.Prof == GameCenter.newentourageMng.CurSelectNewEntourageInfo.Prof) {
						gridItem.SetData(info, true);
					}else {
						gridItem.SetData(info, false);
					}
				}
				gridItem.gameObject.SetActive( true );
			}
			++i;
		}
		if( pointGrid != null ) {
			pointGrid.Reposition();
		}
	}
}
