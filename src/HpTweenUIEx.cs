/*
 * Animates a layered HP bar. SetValue snaps the top CurSprite to the new fraction at once, and
 * Update eases FadeSprite toward it over diffTime seconds so the lost amount shows briefly.
 * SetTarget chooses the layer colors, either random or preset. SetValue with a level colors the
 * top and back sprites from consecutive layers, and a label shows the layer count.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 血条类
/// </summary>
public class HpTweenUIEx : MonoBehaviour
{
    public List<Color> ColorHps = new List<Color>();
   
    private float curValue = 1;
   
    /// <summary>
    /// 血条变化速度时间
    /// </summary>
    public float diffTime = 1f;

    /// <summary>
    /// 最表现层的Sprite  用来显示当前血量
    /// </summary>
    public UISprite CurSprite;

    /// <summary>
    /// 二层Sprite  用来显示掉血效果
    /// </summary>
    public UISprite FadeSprite;

    /// <summary>
    /// 底层  底色 一般为白色
    /// </summary>
    public UISprite BackSprite;

    /// <summary>
    /// 血条层数显示lable
    /// </summary>
    public UILabel HpLevel;

    protected float lastRateTime;
    protected bool start = false;
    private float changeValue = 0;

  

    /// <summary>
    /// 血量框更新
    /// </summary>
    void Update()
    {
        if (start)
        {
            // The rate counts from the latest SetValue, so each new hit restarts the ease. With
            // diffTime 1, a drop from 1 to 0.5 seen 0.25 s later moves the fade to 0.875.
            float rate = (Time.time - lastRateTime) / diffTime;
            rate = Mathf.Clamp01(rate);

            if (FadeSprite != null)
            {
                changeValue = SetSpriteLength(FadeSprite, Mathf.Lerp(changeValue, curValue, rate));
            }

            if (changeValue == curValue)
            {
               
                start = false;
            }
        }
    }
    /// <summary>
    /// Unity also calls a method named Reset in the editor. Here it stops the animation and
    /// reactivates all three sprites.
    /// </summary>
    private void Reset()
    {
        start = false;
        if (CurSprite != null)
            CurSprite.gameObject.SetActive(true);
        if (FadeSprite != null)
            FadeSprite.gameObject.SetActive(true);
        if (BackSprite != null)
            BackSprite.gameObject.SetActive(true);
       
    }
	/// <summary>
	/// 设置血量框长度
	/// </summary>
	float SetSpriteLength(UISprite sp, float value)
	{
		// Filled sprites return the fill amount read back from the sprite. Other sprites crop
		// their drawn region horizontally to 0..value.
		if(sp.type == UIBasicSprite.Type.Filled)
		{
			sp.fillAmount = value;
			return sp.fillAmount;
		}
		else
		{
			sp.drawRegion = new Vector4(0f, 0f, value, 1f);
			return value;
		}
	}
    /// <summary>
    /// 设置血条层数
    /// </summary>
    /// <param name="_level"></param>
    private void SetHpLevel( int _level)
    {
        if (HpLevel != null)
        {
            // A single layer shows no count label, while 3 layers show X3.
            if (_level > 1)
            {
                HpLevel.text =  "X" + _level;
            }
            else
            {
                HpLevel.text = string.Empty;
            }
        }
    }

      /// <summary>
    /// 设置颜色
    /// </summary>
    /// <param name="_sp"></param>
    /// <param name="_level"></param>
    private void SetSpriteColorByLevel( UISprite _sp, int _level)
    {
        if (_sp == null) return;
        // A negative level hides the sprite. A level past the end of the color list logs an error
        // and keeps the previous color.
        if (_level < 0)
        {
            _sp.gameObject.SetActive(false);
            return;
        }
        _sp.gameObject.SetActive(true);
        if (ColorHps.Count> _level)
        {
            _sp.color = ColorHps[_level];
        }
        else
        {
            Debug.LogError("血量层出错误，当前 :" + _level + " 层，最大 " + ColorHps.Count+ "层");
        }
    }
    public void SetTarget(int _colorLevel ,bool _usePrefabColor = false)
    {
        if (_usePrefabColor)
        {
            if (_colorLevel > ColorHps.Count)
            {
                Debug.LogError("血量层数大于预制设置层数!!");
            }
        }
        else
        {
            // Without prefab colors, the list is rebuilt with one random color per layer.
            ColorHps.Clear();
            //增加血量层
            for ( int i = 0; i < _colorLevel; i++)
            {
                float r = Random.Range(0f, 1f);
                float g = Random.Range(0f, 1f);
                float b = Random.Range(0f, 1f);

                ColorHps.Add(new Color(r, g, b));
            }
        }
      
        Reset();
        SetHpLevel(_colorLevel);
        SetValue(1, _colorLevel);
    }


    public void SetTarget(List<Color> _colorLists)
    {
        // Keeps the caller's list object itself, so a later ClearColor also empties the caller's
        // list.
        ColorHps = _colorLists;

        Reset();
        SetHpLevel(ColorHps.Count);
        SetValue(1, ColorHps.Count);
    }

    public void ClearColor()
    {
        ColorHps.Clear();
    }
    /// <summary>
    /// 设置血条长度根据血量，触发变化
    /// </summary>
    /// <param name="_value"></param>
    public void SetValue(float _value )
    {
        lastRateTime = Time.time;
        _value = Mathf.Clamp01(_value);
        if (!start)
        {
           
            start = true;// trigger animate
        }
        //下一个停顿位置
        curValue = _value;
        //先设置 当前血条值， 在血条update中 会渐变到fade血条值（curValue）
        if (CurSprite != null)
        {
            SetSpriteLength(CurSprite, curValue);
        }

    }
    /// <summary>
    /// 设置层和血条长度根据血量，触发变化
    /// </summary>
    /// <param name="_value"></param>
    /// <param name="_level"></param>
    public void SetValue(float _value ,int _level)
    {
        
        SetValue(_value);
        //显示血条层数
        SetHpLevel(_level);
        //最表层 血量颜色
        _level--;
        if (_level < 0)
        {
            if (FadeSprite != null)
                FadeSprite.gameObject.SetActive(false);
        }
        if (CurSprite != null)
        {
            SetSpriteColorByLevel( CurSprite, _level);
        }
              
        //底层  FadeBar  --后面一层
        if (BackSprite != null)
        {
            SetSpriteColorByLevel(BackSprite, _level - 1);
        }
    }

   
}
