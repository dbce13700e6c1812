/*
 * Shows a sequence of full-screen logo textures, then starts loading the "game" scene
 * asynchronously and, while m_ShowLoadingBar is set, draws a progress bar with two frame-animated
 * sprites riding its fill edge, a loading label and a random tip image. Update advances the logo
 * timer and both animation frame indexes, and OnGUI only draws. The bar appears once AsynInfo has
 * been set by loadGameScene. Every on-screen size is multiplied by FitRate, which is computed once
 * from the screen size against UIBackgroundFit's manual dimensions.
 */
using UnityEngine;
using System.Collections;

//载入显示的图片，以及进度条界面
public class LogoGUI : MonoBehaviour
{
    public Texture[] m_Logos;

    int currentLogoIndex; //当前图片的序号

    public float m_ADShowTime = 2f; //每个图片显示时间

    Texture currentTexture;      //当前显示的图片

    public Texture BlackTexure;
    public Texture WhiteTexure;

    float currentTime;

	public bool m_ShowLoadingBar = false;

	private float moveWidth;

	private Texture curTexture;

	public Texture LoadingTex;
	public Texture BackGround0Tex;
	public Texture BackGround1Tex;

	public Texture SliderTex;

	[SerializeField]
	private int tipCount = 20;

	private float verticalOffset = 60f;
	private float verticalOffset2 = 30;

	bool isFit = false;
	float fitRate = 0;

    void Start()
    {
		if (m_Logos.Length > 0)
		{
			currentTexture = m_Logos [0];
		}
		else
		{
			// With no logos to show, Update only returns, so the game scene loads now.
			StartCoroutine(loadGameScene());
		}

		// The int overload of Random.Range excludes its upper bound, so with tipCount 20 this
		// loads one of TIPS_1 to TIPS_20.
		curTexture = Resources.Load<Texture> ("Tips/TIPS_" + (UnityEngine.Random.Range (0, tipCount) + 1).ToString ());

		//找出一个4：3的图片，适配进度条显示出来的大小
		Texture tex = Resources.Load<Texture> ("Tips/TIPS_17");

		// Caps scaleRate so a tip drawn at width × fit × scaleRate never exceeds the screen width.
		// For example, a 960-pixel screen, an 800-pixel texture and a fit of 1 give 1.2, which
		// replaces the default 1.5.
		float curScale = (float)Screen.width / tex.width / getWidthFit();
		if(scaleRate > curScale)
		{
			scaleRate = curScale;
		}
    }

    void Update()
    {
		drawBigHeadAnim();
		drawChickenAnim ();

		if (currentLogoIndex >= m_Logos.Length)
		{
			return;
		}
		// The last logo gets a near-zero show time, so loading starts on the next frame. That logo
		// stays in currentTexture and remains as the backdrop during loading.
		if (currentLogoIndex + 1 == m_Logos.Length)
		{
			m_ADShowTime = 0.01f;
		}
        currentTime += Time.deltaTime;
		if (currentTime >= m_ADShowTime)
		{
			currentTime = 0;
			currentLogoIndex ++;

			// The guard at the top of Update stops this branch from running twice, so the scene
			// load is started only once.
			if(currentLogoIndex >= m_Logos.Length)
			{
				StartCoroutine(loadGameScene());
			}
			else
			{
			    currentTexture = m_Logos[currentLogoIndex];
			}
		}

    }

    void OnGUI()
    {
        GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), currentTexture, ScaleMode.ScaleAndCrop, false, 0f);
		// AsynInfo is null before loading starts, so refreshProgressUI returns without drawing
		// until then.
		if(m_ShowLoadingBar)
		{
			refreshProgressUI();
		}
    }

    public AsyncOperation AsynInfo{get;private set;}

    IEnumerator loadGameScene()
	{
        AsynInfo = Application.LoadLevelAsync("game");
		
		yield return AsynInfo;
	}

	[SerializeField]
	private float scaleRate = 1.5f;

    public float Height = 130f;

	public Texture[] BigHeadTexArr;

	public float BigAnimTime = 0.1f;
	int bigTexIndex = 0;
	private float bigTimer = 0;
	
	[SerializeField]
	private float scaleRate4Tex = 1.5f;
	public float FitRate
	{
		get{

			if(!isFit)
			{
				isFit = true;
				// Geometric mean of the height and width ratios, so a 1920×1080 screen against a
				// manual size of 960×540 gives sqrt(2 × 2) = 2. The value is cached on first read,
				// so later screen resizes are ignored.
				fitRate = Mathf.Sqrt( (float)Screen.height/UIBackgroundFit.ManualHeight * Screen.width/UIBackgroundFit.ManualWidth);
			}
			return   fitRate;
		}
	}
	
	private float getHeightFit() {
		return FitRate;
	}
	
	private float getWidthFit() {
		return  FitRate;
	}

	void drawBigHeadAnim()
	{
		// Only advances the frame index and draws nothing. The frame that resets the timer does
		// not add deltaTime, so each animation frame lasts slightly longer than BigAnimTime.
		if(bigTimer > BigAnimTime)
		{
			bigTimer = 0;
			bigTexIndex ++ ;
			if(bigTexIndex >= BigHeadTexArr.Length)
			{
				bigTexIndex = 0;
			}
		}
		else
		{
			bigTimer += Time.deltaTime;
		}
	}
	
	public Texture[] ChickenTexArr;
	
	public float ChickenAnimTime = 0.1f;
	
	int chickenTexIndex = 0;
	private float chickenTimer = 0;
	void drawChickenAnim()
	{
		if(chickenTimer > ChickenAnimTime)
		{
			chickenTimer = 0;
			chickenTexIndex ++ ;
			if(chickenTexIndex >= ChickenTexArr.Length)
			{
				chickenTexIndex = 0;
			}
		}
		else
		{
			chickenTimer += Time.deltaTime;
		}
	}

    void refreshProgressUI()
    {
		if(AsynInfo == null)
		{
			return;
		}
        if (m_ShowLoadingBar)
        {
			float curBackGroundWidth = BackGround1Tex.width * getWidthFit();
			float curSliderWidth = SliderTex.width * getWidthFit();

			// The bar, tip and label heights are stacked upward from the screen bottom, then half
			// the scaled sprite height is subtracted, so the head sits just above the bar.
			float bigTexYPosition = Screen.height - GetTipsTexHeight ()  - GetLoadingTexHeight() - GetloadInfoHeight () - (BigHeadTexArr[bigTexIndex].height * getWidthFit() * scaleRate /2f + verticalOffset2 +5);
			if(bigTexIndex == 1)
			{
				// The x position is the bar's left edge plus progress × slider width, so the
				// sprite follows the fill front.
				GUI.DrawTexture (new Rect ((Screen.width-curBackGroundWidth)/2f + AsynInfo.progress * curSliderWidth  , 
			        bigTexYPosition, BigHeadTexArr[bigTexIndex].width*getWidthFit(), BigHeadTexArr[bigTexIndex].height*getHeightFit()), BigHeadTexArr[bigTexIndex]);
			}
			else if(bigTexIndex == 2)
			{
				GUI.DrawTexture (new Rect ((Screen.width-curBackGroundWidth)/2f + AsynInfo.progress * curSliderWidth, 
				                           bigTexYPosition, BigHeadTexArr[bigTexIndex].width*getWidthFit(), BigHeadTexArr[bigTexIndex].height*getHeightFit()), BigHeadTexArr[bigTexIndex]);
			}
			else if(bigTexIndex == 3)
			{
				GUI.DrawTexture (new Rect ((Screen.width-curBackGroundWidth)/2f + AsynInfo.progress * curSliderWidth, 
				                           bigTexYPosition, BigHeadTexArr[bigTexIndex].width*getWidthFit(), BigHeadTexArr[bigTexIndex].height*getHeightFit()), BigHeadTexArr[bigTexIndex]);
			}
			else
			{
			    GUI.DrawTexture (new Rect ((Screen.width-curBackGroundWidth)/2f + AsynInfo.progress * curSliderWidth, bigTexYPosition, 
                                BigHeadTexArr[bigTexIndex].width*getWidthFit(), BigHeadTexArr[bigTexIndex].height*getHeightFit()), BigHeadTexArr[bigTexIndex]);
			}
			
			
			GUI.DrawTexture (new Rect ((Screen.width-curBackGroundWidth)/2f + AsynInfo.progress * curSliderWidth - 40f * getWidthFit(), 
			                           Screen.height - GetTipsTexHeight ()  - GetLoadingTexHeight() - GetloadInfoHeight () - (ChickenTexArr[chickenTexIndex].height * getWidthFit() * scaleRate /2f + 10), ChickenTexArr[chickenTexIndex].width*getWidthFit(), ChickenTexArr[chickenTexIndex].height*getHeightFit()), ChickenTexArr[chickenTexIndex]);

			// Half the height difference between the two backgrounds, which vertically centres the
			// thinner BackGround1Tex inside BackGround0Tex.
			float  offsetHeight = (BackGround0Tex.height - BackGround1Tex.height)  * getHeightFit()/ 2f; 

			//slider bg
            GUI.DrawTexture(new Rect((Screen.width - curSliderWidth)/2f, 
                Screen.height - GetLoadingTexHeight() - GetTipsTexHeight() - GetloadInfoHeight()  + offsetHeight, curSliderWidth, SliderTex.height*getHeightFit()), SliderTex);

            //进度条根据当前进度增长
            GUI.DrawTexture(new Rect((Screen.width - curBackGroundWidth) / 2f + AsynInfo.progress * curSliderWidth, 
                Screen.height - GetLoadingTexHeight() - GetTipsTexHeight() - GetloadInfoHeight() + offsetHeight, curBackGroundWidth - AsynInfo.progress * curSliderWidth, BackGround1Tex.height*getHeightFit()), BackGround1Tex,ScaleMode.StretchToFill,false);

			// Drawn last so the frame sits over the slider and cover strip.
			GUI.DrawTexture(new Rect((Screen.width - BackGround0Tex.width*getWidthFit()) / 2f, 
			                         Screen.height - GetLoadingTexHeight() - GetTipsTexHeight() - GetloadInfoHeight(), BackGround0Tex.width*getWidthFit(), BackGround0Tex.height*getHeightFit()), BackGround0Tex);
        }

		GUI.DrawTexture (new Rect ((Screen.width - LoadingTex.width*getWidthFit()*scaleRate4Tex)/2f, Screen.height - GetloadInfoHeight(), LoadingTex.width*getWidthFit()*scaleRate4Tex, LoadingTex.height*getHeightFit()*scaleRate4Tex), LoadingTex );
			
		GUI.DrawTexture (new Rect ((Screen.width - curTexture.width*getWidthFit()*scaleRate)/2f, Screen.height - GetTipsTexHeight () - GetloadInfoHeight(), curTexture.width*getWidthFit()*scaleRate, curTexture.height*getHeightFit()*scaleRate), curTexture );
    }
	
	/// <summary>
	/// Each height helper returns half a scaled texture height plus a scaled offset. Together they
	/// stack the label, tip and bar bands upward from the bottom of the screen.
	/// </summary>
	private float GetloadInfoHeight()
	{
		return LoadingTex.height * getWidthFit() * scaleRate4Tex/2f  + verticalOffset*getWidthFit();
	}
	
	private float GetTipsTexHeight()
	{
		return  curTexture.height*getWidthFit()*scaleRate/2f + verticalOffset2 * getWidthFit();
	}
	
	private float GetLoadingTexHeight()
	{
		return BackGround0Tex.height * getWidthFit()*scaleRate/2f + verticalOffset2 * getWidthFit();
	}
}
