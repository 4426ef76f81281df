/*
 * Runs the in-game screen of a ball-shooting game in three modes: a mission mode with a progress
 * bar, a timed mode with a countdown, and a challenge mode with score-gated reward chests.
 * startGameView sets the mode and its panels. nextRound then picks a random trap-group prefab for
 * each round, sets that round's ball count and target, and spawns the prefab after a short delay.
 * clickShot, reached through the touch callbacks, launches physics balls toward the touch point
 * and spends balls, while addScore and addConScore carry score, combo and chest progress. Ball,
 * time and round counters live on the GameManager singleton, and several steps are scheduled by
 * method name through Invoke, InvokeRepeating and CancelInvoke, so those strings must match the
 * method names.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using DG.Tweening;
using LitJson;
using Util;

//游戏界面
public class MainGameView : MonoBehaviour {
	/// <summary>
	/// Static, so other views can read the colour picked for the current round; nextRound sets it
	/// to a random index into AppConst.m_TrapColors.
	/// </summary>
	public static int m_colorInd = 0;
	public Transform m_Plant;//植物根目录
	public Transform m_ballBg;//ball根目录
	public Transform m_trapBg;//trap根目录
	public Transform m_backBtn;//返回按钮

	/// <summary>
	/// Panel that clickBunds opens with the current chest tier.
	/// </summary>
	public BundsView m_BundsView;

	public Transform m_gunEfBg;//枪目录

	public Text m_missscoreTxt;//score
	public Transform m_missscoreTxtBg;

	public Transform m_rwBoxObj;//宝箱按钮
	public Image m_rwSliderBg;
	public Image m_rwSliderFg;
	public Slider m_rwSlider;//宝箱进度
	/// <summary>
	/// Reward-chest tier from 0 to 3, which selects the score target 200, 500, 1000 or 3000 in
	/// addScore, addConScore and clickBunds; clickBunds advances it and initGameView resets it to
	/// 0.
	/// </summary>
	private int m_rwGetInd = 0;//宝箱出现节奏

	public Text m_tzscoreTxt;//score
	public Transform m_tzscoreTxtBg;

	public Transform m_effBg;//tips目录

	/// <summary>
	/// The bomb, black-hole and spread flags are one-shot: clickShot clears them after the next
	/// shot. m_isREndBall and m_isREndBalling stay set until ReEndStop runs ten seconds after the
	/// unlimited-fire tool was used.
	/// </summary>
	public bool m_isSanBall = false;//散弹
	public bool m_isBlackBall = false;//黑洞
	public bool m_isBumpBall = false;//爆炸球
	public bool m_isREndBall = false;//无限球
	public bool m_isREndBalling = false;//是否完成加强
	public Image m_rEndImg;//无尽加强
	public Text m_rEndTImeTxt;//无尽加强
	public int m_modTp = 1;//游戏模式
	
	/// <summary>
	/// Together with m_trapInd, this records which pool and index the last trap group came from;
	/// nextRound compares a new random index against m_trapInd so the previous layout is not drawn
	/// twice in a row.
	/// </summary>
	private int m_trapTp = -1;//当前机关类型 数组ind
	private int m_trapInd = -1;//当前机关ind
	/// <summary>
	/// Start reparents both markers under this view, and clickShot uses the difference between
	/// their local positions to scale how far the aim can move away from the centre.
	/// </summary>
	public Transform m_sizePos1;//活动范围低的点
	public Transform m_sizePos2;//活动范围顶部点

	public Transform m_tmBg;//时间目录
	public Text m_tEndModTimeTxt;//时间
	public Text m_tEndModTimeAddTxt;//添加时间提示

	public Transform m_GunBg;//枪目录
	public Text m_ballNumTxt;//数量
	public Text m_ballErNumTxt;//额外数量
	public Text m_ballDrNumTxt;//数量
	public Text m_ballTmNumTxt;//数量
	/// <summary>
	/// flushBallNum writes the ball counts into this box and the extra-ball box; initGameView calls
	/// changeBall on this one.
	/// </summary>
	public BoxView m_ballBox;//当前球
	public BoxView m_ballErBox;//额外球
	public FailView m_FailView;//闯关Fail
	public WinView m_WinView;//闯关 win
	public bool m_isEnd = false;//是否已经通关
	/// <summary>
	/// Starts at -1, so the first nextRound in mission mode raises it to 0; flushMissSlider
	/// multiplies it by the per-round share of the progress bar.
	/// </summary>
	private int m_misRoundInd = -1;//当前关卡
	/// <summary>
	/// m_roundNum counts the waves fired in the current mission round, and m_roundNumMax is the
	/// wave count set by setMissTrapNum; their ratio fills the current round's slice of the
	/// progress bar.
	/// </summary>
	private int m_roundNum = 0;//第几拨
	private int m_roundNumMax = 10;//暂定拨数
	public Slider m_missSlider;//闯关滚动条
	public Text m_missJdTxt;//进度提示
	public Transform m_missJdTxtBg;
	private float m_missJdVal = 0f;//进度值
	public int m_gameMod = GameModel.missGame;//游戏模式 1：闯关 2：无尽 3：时间
	/// <summary>
	/// Both values are recomputed in nextRound from the trap group's ball count. A round in which
	/// m_shotNum stays at or under m_ditNum earns the time or ball bonus, and m_ditLostNum is the
	/// number shown in the target text.
	/// </summary>
	public int m_ditLostNum = 10;//达标基础球数
	public int m_ditNum = 10;//不丢失达标基础球数

	/// <summary>
	/// Counts only ordinary shots in the current round; special-ammo shots in clickShot leave it
	/// unchanged, and nextRound resets it to 0.
	/// </summary>
	public int m_shotNum = 0;//发射球数

	public Transform m_missBg;//闯关目录
	public WeasponView m_WeasponView;//默认枪
	public Text m_rEndTxt;//进度
	public Text m_tEndTxt;//最高关卡
	public Transform m_tzBg;//挑战目录
	public Text m_tzTxt;//挑战数量
	public Text m_missTxt;//最高关卡

	public Button m_btnTool1;//工具
	public Button m_btnTool2;//工具
	public Button m_btnTool3;//工具
	public Button m_btnTool4;//工具
	public Image m_adLogo1;//工具广告
	public Image m_adLogo2;//工具广告
	public Image m_adLogo3;//工具广告
	public Image m_adLogo4;//工具广告
	public Image m_toolNumbg1;//工具数量底框
	public Image m_toolNumbg2;//工具数量底框
	public Image m_toolNumbg3;//工具数量底框
	public Image m_toolNumbg4;//工具数量底框
	public Text m_toolNumtxt1;//工具数量
	public Text m_toolNumtxt2;//工具数量
	public Text m_toolNumtxt3;//工具数量
	public Text m_toolNumtxt4;//工具数量
	public WeasponView m_toolWeaspon1;//炸弹枪
	public WeasponView m_toolWeaspon2;//无限枪
	public WeasponView m_toolWeaspon3;//散弹枪
	public WeasponView m_toolWeaspon4;//黑洞枪
	//------------------------------------------------------new Date
	private int m_shootIndVal = 0;//射击间隔
	//---------end
	private int m_scoreVal = 0;
	/// <summary>
	/// m_scoreConVal gathers the points scored since the last ordinary shot. clickShot moves that
	/// run into m_scoreConValMax when it is larger, and nextRound pays the best run once as a combo
	/// bonus, then clears both.
	/// </summary>
	private int m_scoreConVal = 0;
	private int m_scoreConValMax = 0;

	/// <summary>
	/// Holds the last score-pulse tween; addScore and addConScore pause it before starting a new
	/// pulse, so two pulses never drive the text scale at the same time.
	/// </summary>
	private Sequence m_txtSeq = null;
	//camera
	public Transform m_cameraBg;//控制目录
	public Camera m_Camera;//摄像机
	/// <summary>
	/// Drag state for rotating the camera root: the touch start position, the root's yaw at that
	/// moment, and whether the finger has moved past the dead zone.
	/// </summary>
	private Vector3 m_touchSPos;
	private float m_rotaVal;
	private bool m_isMove = false;
	// Use this for initialization
	void Start () {
		// With the default worldPositionStays, the markers keep their world positions, but their
		// localPosition becomes relative to this view, and that local position is what clickShot
		// reads.
		m_sizePos2.SetParent (this.transform);
		m_sizePos1.SetParent (this.transform);
		m_toolWeaspon1.gameObject.SetActive (false);
		m_toolWeaspon2.gameObject.SetActive (false);
		m_toolWeaspon3.gameObject.SetActive (false);
		m_toolWeaspon4.gameObject.SetActive (false);
	}
	/// <summary>
	/// Stops the ad polling started in OnEnable, so no IsAdCatch call runs while the screen is
	/// hidden.
	/// </summary>
	void OnDisable(){
		this.CancelInvoke("IsAdCatch");
	}
	/// <summary>
	/// The buttons start in their no-ad state. After one second, and then every six seconds,
	/// IsAdCatch asks the Android side whether an ad is ready.
	/// </summary>
	void OnEnable(){
		setBtnTp (false);
		this.InvokeRepeating("IsAdCatch",1.0f,6f);
	}
	/// <summary>
	/// Refreshes the four tool buttons from the user's tool counts. A tool with a positive count
	/// shows its count and stays clickable. A tool at zero or below hides the count and becomes
	/// clickable, with its ad badge, only when adCatch is true.
	/// </summary>
	public void setBtnTp(bool adCatch=false){
		if(Singleton<GameManager>.Instance.m_UserInfo.m_toolnum_1<=0){
			if(adCatch){//有广告可显示
				m_btnTool1.interactable = true;
				m_adLogo1.gameObject.SetActive(true);
			}else{
				m_btnTool1.interactable = false;
				m_adLogo1.gameObject.SetActive(false);
			}
			m_toolNumbg1.gameObject.SetActive(false);
		}else{
			m_toolNumtxt1.text = Singleton<GameManager>.Instance.m_UserInfo.m_toolnum_1+"";
			m_btnTool1.interactable = true;
			m_adLogo1.gameObject.SetActive(false);
			m_toolNumbg1.gameObject.SetActive(true);
		}
		if(Singleton<GameManager>.Instance.m_UserInfo.m_toolnum_2<=0){
			if(adCatch){//有广告可显示
				m_btnTool2.interactable = true;
				m_adLogo2.gameObject.SetActive(true);
			}else{
				m_btnTool2.interactable = false;
				m_adLogo2.gameObject.SetActive(false);
			}
			m_toolNumbg2.gameObject.SetActive(false);
		}else{
			m_toolNumtxt2.text = Singleton<GameManager>.Instance.m_UserInfo.m_toolnum_2+"";
			m_btnTool2.interactable = true;
			m_adLogo2.gameObject.SetActive(false);
			m_toolNumbg2.gameObject.SetActive(true);
		}
		if(Singleton<GameManager>.Instance.m_UserInfo.m_toolnum_3<=0){
			if(adCatch){//有广告可显示
				m_btnTool3.interactable = true;
				m_adLogo3.gameObject.SetActive(true);
			}else{
				m_btnTool3.interactable = false;
				m_adLogo3.gameObject.SetActive(false);
			}
			m_toolNumbg3.gameObject.SetActive(false);
		}else{
			m_toolNumtxt3.text = Singleton<GameManager>.Instance.m_UserInfo.m_toolnum_3+"";
			m_btnTool3.interactable = true;
			m_adLogo3.gameObject.SetActive(false);
			m_toolNumbg3.gameObject.SetActive(true);
		}
		if(Singleton<GameManager>.Instance.m_UserInfo.m_toolnum_4<=0){
			if(adCatch){//有广告可显示
				m_btnTool4.interactable = true;
				m_adLogo4.gameObject.SetActive(true);
			}else{
				m_btnTool4.interactable = false;
				m_adLogo4.gameObject.SetActive(false);
			}
			m_toolNumbg4.gameObject.SetActive(false);
		}else{
			m_toolNumtxt4.text = Singleton<GameManager>.Instance.m_UserInfo.m_toolnum_4+"";
			m_btnTool4.interactable  = true;
			m_adLogo4.gameObject.SetActive(false);
			m_toolNumbg4.gameObject.SetActive(true);
		}
	}
	/// <summary>
	/// Passes readyAd as the callback of the Android "isCatchAd" query; empty tools switch to ad
	/// mode only when that callback fires, and otherwise keep the state set by the last setBtnTp
	/// call.
	/// </summary>
	void IsAdCatch(){
		ControlsBase<AndroidControl>.Instance.CallAndroidFunc("isCatchAd", "", delegate() {
			readyAd();
		});
	}
	void readyAd(){
		setBtnTp (true);
	}
	//------------------------------------------------------------------------------------way
	public void initGameView(){
		// Resets per-game state. It reloads the gun only if the selection changed, clears score,
		// combo, chest tier and tool flags, and hides the counters, timer labels, mission slider
		// and trap root until startGameView shows the parts its mode needs. m_misRoundInd goes
		// back to -1, so the first mission round becomes index 0 and skips the leftover-ball
		// celebration; m_trapInd at -1 lets the first roll keep any index.
		changeGun ();
		//-----------------------------------------------------new data
		m_shootIndVal ++;
		//---------end
		m_misRoundInd = -1;
		m_trapTp = -1;
		m_trapInd = -1;
		m_scoreVal = 0;
		m_scoreConVal = 0;
		m_scoreConValMax = 0;
		//-------------------you post
		m_rwGetInd = 0;
		m_txtSeq = null;
		
		m_isSanBall = false;
		m_isBlackBall = false;
		m_isBumpBall = false;
		m_isREndBall = false;
		m_isREndBalling = false;
		m_rEndImg.gameObject.SetActive (false);
		//--------------------end
		
		m_ballNumTxt.gameObject.SetActive (false);
		m_ballErNumTxt.gameObject.SetActive (false);
		m_ballDrNumTxt.gameObject.SetActive (false);
		m_ballTmNumTxt.gameObject.SetActive (false);
		m_tEndModTimeTxt.gameObject.SetActive (false);
		m_tEndModTimeAddTxt.gameObject.SetActive (false);
        m_WeasponView.gameObject.SetActive(true);
		m_toolWeaspon1.gameObject.SetActive (false);
		m_toolWeaspon2.gameObject.SetActive (false);
		m_toolWeaspon3.gameObject.SetActive (false);
		m_toolWeaspon4.gameObject.SetActive (false);
		
		m_missJdTxtBg.gameObject.SetActive (false);
		m_missSlider.gameObject.SetActive (false);
		m_missSlider.value = 0;

		m_trapBg.gameObject.SetActive (false);

		//-------------------new Date
		m_ballBox.changeBall ();
		//---------end
	}
	//dojob
	public void startGameView(int mod ,int lv){
		//----------------new Data
		m_backBtn.gameObject.SetActive (true);
		//--------------end
		MainMenuView.m_isFirst = false;
		// Shows the screen for a mode. It picks which counters and panels are visible, resets that
		// mode's UI, reports the start to the Android side, and refreshes ball counts and tool
		// buttons. The first trap layout is not created here; it comes from nextRound.
		m_isEnd = false;

		Singleton<GameManager>.Instance.startGame (1);//球数据系

		m_trapBg.gameObject.SetActive (true);

		if (mod == GameModel.missGame) {
			m_ballNumTxt.gameObject.SetActive (true);//展示状态
			m_ballErNumTxt.gameObject.SetActive (true);
			m_ballDrNumTxt.gameObject.SetActive (false);
			m_ballTmNumTxt.gameObject.SetActive (false);

			m_missBg.gameObject.SetActive (true);
			m_tzBg.gameObject.SetActive (false);
			m_tmBg.gameObject.SetActive (false);

			m_missTxt.text = Singleton<GameManager>.Instance.m_UserInfo.m_missInd+"";//最高关卡

			m_missscoreTxt.text = m_scoreVal+"";
			m_missJdTxtBg.gameObject.SetActive (false);
			m_missSlider.gameObject.SetActive (true);
			m_missSlider.value = 0;
		}else if(mod ==GameModel.timeEnd){
			m_ballNumTxt.gameObject.SetActive (true);//展示状态
			m_ballErNumTxt.gameObject.SetActive (false);
			m_ballDrNumTxt.gameObject.SetActive (false);
			m_ballTmNumTxt.gameObject.SetActive (true);

			m_missBg.gameObject.SetActive (false);
			m_tzBg.gameObject.SetActive (false);
			m_tmBg.gameObject.SetActive (true);

			// Timed mode starts at 120 seconds, shown as "02:00". The timer is cancelled before
			// InvokeRepeating, so a restart never leaves two loopTimes schedules ticking together.
			Singleton<GameManager>.Instance.m_timeNums = 120;
			m_tEndModTimeTxt.gameObject.SetActive (true);
			m_tEndModTimeTxt.text = "02:00";
			m_tEndModTimeTxt.color = Color.white;
			this.CancelInvoke("loopTimes");
			this.InvokeRepeating("loopTimes",1.0f,1f);
		}else{
			m_ballNumTxt.gameObject.SetActive (true);//展示状态
			m_ballErNumTxt.gameObject.SetActive (false);
			m_ballDrNumTxt.gameObject.SetActive (true);
			m_ballTmNumTxt.gameObject.SetActive (false);

			m_tzBg.gameObject.SetActive (true);
			m_missBg.gameObject.SetActive (false);
			m_tmBg.gameObject.SetActive (false);
			m_tzscoreTxt.text = m_scoreVal+"/200";
			
			// The challenge chest starts locked at tier 0 with the first chest and bar sprites;
			// addScore unlocks it at 200 points.
			m_rwBoxObj.gameObject.GetComponent<Button> ().interactable = false;//宝箱
			m_rwSlider.value = 0;
			m_rwBoxObj.gameObject.GetComponent<Image> ().sprite = ResourcesLoad.Load<Sprite> ("Texture/Ui/09game_bunds/ss_xz1");
			m_rwSliderBg.sprite = ResourcesLoad.Load<Sprite> ("Texture/Ui/09game_bunds/ss_progressbar1");
			m_rwSliderFg.sprite = ResourcesLoad.Load<Sprite> ("Texture/Ui/09game_bunds/ss_progressbar01");
		}
		m_gameMod = mod;
		if (m_gameMod == GameModel.missGame) {
			ControlsBase<AndroidControl>.Instance.CallAndroidStartMissionFunc ("StartMission", "闯关");
		} else if (m_gameMod == GameModel.timeEnd) {
			ControlsBase<AndroidControl>.Instance.CallAndroidStartMissionFunc ("StartMission", "时间");
		} else {
			ControlsBase<AndroidControl>.Instance.CallAndroidStartMissionFunc ("StartMission", "无尽");
			// Only the challenge mode gets its 30 starting balls here; mission and timed modes
			// take their count from the trap group in nextRound.
			Singleton<GameManager>.Instance.m_ballNum = 30;
		}
		
		this.gameObject.SetActive (true);
		
		// Extra balls build up only in mission mode, where nextRound turns leftover balls into
		// extras at each round change.
		Singleton<GameManager>.Instance.m_ballErNum = 0;
		
		flushJind ();
		flushBallNum (false);
		setBtnTp (false);

		m_WeasponView.gameObject.SetActive (true);
		m_toolWeaspon1.gameObject.SetActive (false);
		m_toolWeaspon2.gameObject.SetActive (false);
		m_toolWeaspon3.gameObject.SetActive (false);
		m_toolWeaspon4.gameObject.SetActive (false);
		// Runs a quick ad check 0.1 s after start, before the repeating six-second check from
		// OnEnable comes round.
		Invoke ("IsAdCatch", 0.1f);
	}
	//----------------------------------------fuhuo
	public void saveGame(){
		// Revives after a failure: hides the fail panel and refills balls by mode, 5 in mission
		// and 30 otherwise. In timed mode it also grants 30 seconds, setting the clock to 30 if it
		// ran out and adding 30 otherwise, so 3 seconds left becomes 33. It then starts a fresh
		// round through nextRound and restarts the ticking timer.
		m_backBtn.gameObject.SetActive (true);
		m_FailView.gameObject.SetActive (false);
		if (m_gameMod == GameModel.missGame) {
			Singleton<GameManager>.Instance.m_ballNum = 5;
			m_ballNumTxt.gameObject.SetActive (true);//展示状态
			m_ballErNumTxt.gameObject.SetActive (true);
			m_ballDrNumTxt.gameObject.SetActive (false);
			m_ballTmNumTxt.gameObject.SetActive (false);
		} else if (m_gameMod == GameModel.timeEnd) {
			Singleton<GameManager>.Instance.m_ballNum = 30;
			m_ballNumTxt.gameObject.SetActive (true);//展示状态
			m_ballErNumTxt.gameObject.SetActive (false);
			m_ballDrNumTxt.gameObject.SetActive (false);
			m_ballTmNumTxt.gameObject.SetActive (true);

			if(Singleton<GameManager>.Instance.m_timeNums <= 0){
				Singleton<GameManager>.Instance.m_timeNums = 30;
			}else{
				Singleton<GameManager>.Instance.m_timeNums = Singleton<GameManager>.Instance.m_timeNums +30;
			}

			m_tEndModTimeTxt.color = Color.white;

			// nextRound replaces the 30 balls set above with the new trap group's ball count, and
			// adds 5 seconds when m_shotNum is still within the previous target.
			nextRound (1);

			showAddTimes(30);
			this.CancelInvoke("loopTimes");
			this.InvokeRepeating("loopTimes",1.0f,1f);
		} else {
			Singleton<GameManager>.Instance.m_ballNum = 30;
			m_ballNumTxt.gameObject.SetActive (true);//展示状态
			m_ballErNumTxt.gameObject.SetActive (false);
			m_ballDrNumTxt.gameObject.SetActive (true);
			m_ballTmNumTxt.gameObject.SetActive (false);
		}
		flushBallNum (false);
	}
	/// <summary>
	/// Floats a "+N" label in place: it fades in over 0.3 s, holds, then from 1.5 s rises to y -50
	/// and fades out over 0.8 s. The start and first target are both y -100, so the first move
	/// leaves the position unchanged.
	/// </summary>
	void showAddTimes(int val){
		m_tEndModTimeAddTxt.gameObject.SetActive (true);
		m_tEndModTimeAddTxt.transform.localPosition = new Vector3 (300, -100, 0);
		m_tEndModTimeAddTxt.text = "+"+val;
		Sequence mySequence = DOTween.Sequence();
		mySequence.Insert(0f ,m_tEndModTimeAddTxt.transform.DOLocalMoveY(-100, 0.3f));
		mySequence.Insert(0f ,m_tEndModTimeAddTxt.DOFade(1, 0.3f));

		mySequence.Insert(1.5f ,m_tEndModTimeAddTxt.transform.DOLocalMoveY(-50, 0.8f));
		mySequence.Insert(1.5f ,m_tEndModTimeAddTxt.DOFade(0, 0.8f));
	}
	//---------------------------------------end
	public void endGameView(bool isWin){
		
		// Clears traps and balls, hides the back button, then branches. A win opens the win panel
		// only in mission mode, where m_isEnd stops a repeated call from raising m_missInd twice;
		// that repeat returns before OnPause, while other wins reach it. A loss only shows the
		// fail panel.
		removeAllChild (m_trapBg);
		removeAllChild (m_ballBg);
		m_backBtn.gameObject.SetActive (false);
		if (isWin && !m_WinView.gameObject.activeSelf) {//win
			if(m_FailView.gameObject.activeSelf){//防止重复调用
				m_FailView.gameObject.SetActive (false);
			}
			if (m_gameMod == GameModel.missGame) {
				if(m_isEnd){
					return;
				}
				m_isEnd = true;
				m_ballNumTxt.gameObject.SetActive (false);
				m_ballErNumTxt.gameObject.SetActive (false);
				m_ballDrNumTxt.gameObject.SetActive (false);
				m_ballTmNumTxt.gameObject.SetActive (false);
				AudioManager.PlayEffectAudio("win",false,false);//sound
				Singleton<GameManager>.Instance.m_UserInfo.m_missInd ++;
				m_WinView.gameObject.SetActive(true);
				m_WinView.showEf();
				ControlsBase<AndroidControl>.Instance.CallAndroidEndMissionFunc("EndMission","闯关", true,"");
			}
			Singleton<GameManager>.Instance.OnPause ();
		} else if (!isWin) {//fail
			m_FailView.showView();
		}
	}
	//instart
	private void gameFail(){
		//refval
		m_ballNumTxt.gameObject.SetActive (false);
		// Ends a run as failed. It hides all counters; when balls are used up it shows the fail
		// panel and reports the loss, with the mode's best round or score for timed and challenge
		// runs. In timed mode it also fails while balls remain, because loopTimes calls it when
		// the clock reaches zero.
		m_ballErNumTxt.gameObject.SetActive (false);
		m_ballDrNumTxt.gameObject.SetActive (false);
		m_ballTmNumTxt.gameObject.SetActive (false);
		//truthb
		if (Singleton<GameManager>.Instance.m_ballNum <= 0) {		//出现fail
			m_FailView.showView();
			if (m_gameMod == GameModel.missGame) {
				ControlsBase<AndroidControl>.Instance.CallAndroidEndMissionFunc ("EndMission", "闯关", false,"");
			} else if(m_gameMod==GameModel.timeEnd){
				ControlsBase<AndroidControl>.Instance.CallAndroidEndMissionFunc ("EndMission", "时间", false,Singleton<GameManager>.Instance.m_UserInfo.m_timeEndMax+"");
			} else {
				ControlsBase<AndroidControl>.Instance.CallAndroidEndMissionFunc ("EndMission", "无尽", false,Singleton<GameManager>.Instance.m_UserInfo.m_reEndMax+"");
			}
		} else {
			if(m_gameMod == GameModel.timeEnd){
				m_FailView.showView();
				ControlsBase<AndroidControl>.Instance.CallAndroidEndMissionFunc ("EndMission", "时间", false,Singleton<GameManager>.Instance.m_UserInfo.m_timeEndMax+"");
			}
		}
	}
	/// <summary>
	/// Ticks once a second. The two negative checks make zero the last value handled: at 0 the
	/// label reads "00:00", gameFail runs and the timer cancels itself. The label is minutes and
	/// seconds with zero padding: 75 splits into 1 and 15 and shows "01:15", and 7 shows "00:07".
	/// Values of 5 or less turn the text red.
	/// </summary>
	private void loopTimes(){
		if (m_gameMod == GameModel.timeEnd) {
			if(Singleton<GameManager>.Instance.m_timeNums<0){
				return;
			}
			Singleton<GameManager>.Instance.m_timeNums --;
			if(Singleton<GameManager>.Instance.m_timeNums<0){
				return;
			}
			if(Singleton<GameManager>.Instance.m_timeNums <= 5){
				m_tEndModTimeTxt.color = Color.red;
			}
			if(Singleton<GameManager>.Instance.m_timeNums == 0){
				int mt = Singleton<GameManager>.Instance.m_timeNums/60;
				int mw = Singleton<GameManager>.Instance.m_timeNums%60;
				if(mw<10){
					m_tEndModTimeTxt.text = "0"+mt+":0"+mw;
				}else{
					m_tEndModTimeTxt.text = "0"+mt+":"+mw;
				}
				gameFail ();
				this.CancelInvoke ("loopTimes");
			}else{
				int mt = Singleton<GameManager>.Instance.m_timeNums/60;
				int mw = Singleton<GameManager>.Instance.m_timeNums%60;
				if(mw<10){
					m_tEndModTimeTxt.text = "0"+mt+":0"+mw;
				}else{
					m_tEndModTimeTxt.text = "0"+mt+":"+mw;
				}
			}
		}
	}
	/// <summary>
	/// Resets the wave counter for a new set of waves, so the progress bar starts again from the
	/// round's base value.
	/// </summary>
	public void setMissTrapNum(int num){//设置拨数，将要发射几次
		m_roundNum = 0;//清零
		m_roundNumMax = num;
	}
	/// <summary>
	/// Advances one wave in mission mode and sets the progress bar. With m_roundVal 20, round index
	/// 2 and wave 3 of 10, the value is 2*20 + 0.3*20 = 46, shown as "46%". The label appears from
	/// 20 upward, and the value is capped at 100 before display.
	/// </summary>
	public void flushMissSlider(){
		if (m_gameMod == GameModel.missGame) {
			m_roundNum ++;
			float oVal = Singleton<GameManager>.Instance.m_roundVal;//每一波平均值

			m_missJdVal = m_misRoundInd*oVal + (m_roundNum*1f/(m_roundNumMax*1f))*oVal;

			if(m_missJdVal>=20f){
				m_missJdTxtBg.gameObject.SetActive(true);
			}

			if(m_missJdVal>100f){
				m_missJdVal = 100f;
			}
			m_missJdTxt.text = (int)(m_missJdVal)+"%";
			//------------------------------------new Date
			m_missSlider.DOValue(m_missJdVal/100f,0.3f);
			//-------------------------end
		}
	}
	/// <summary>
	/// Shows the GameManager round index as the level label of the timed or challenge panel;
	/// mission mode leaves these labels unchanged.
	/// </summary>
	private void flushJind(){//刷新进度 以回合判定
		if (m_gameMod != GameModel.missGame) {
			if (m_gameMod == GameModel.timeEnd) {
				m_tEndTxt.text = "关卡:"+Singleton<GameManager>.Instance.m_roundInd;
			} else {
				m_rEndTxt.text = "关卡:"+Singleton<GameManager>.Instance.m_roundInd;
			}
		}
	}
	/// <summary>
	/// Starts the next round. It closes a visible fail panel and restores the counters, rerolls the
	/// colours, clears effects and balls, then picks a trap group by mode and
	/// GameManager.m_roundInd and queues its prefab. After that it settles the previous round's
	/// bonuses, sets this round's balls and computes the new shot target.
	/// </summary>
	public void nextRound(int ind){
		// A visible fail panel means this round follows a revive; in challenge mode the panel is
		// shown again when the previous round used more shots than its target.
		if (m_FailView.gameObject.activeSelf) {
			m_FailView.gameObject.SetActive (false);
			if (m_gameMod == GameModel.missGame) {
				m_ballNumTxt.gameObject.SetActive (true);//展示状态
				m_ballErNumTxt.gameObject.SetActive (true);
				m_ballDrNumTxt.gameObject.SetActive (false);
				m_ballTmNumTxt.gameObject.SetActive (false);
			} else if (m_gameMod == GameModel.timeEnd) {			
				m_ballNumTxt.gameObject.SetActive (true);//展示状态
				m_ballErNumTxt.gameObject.SetActive (false);
				m_ballDrNumTxt.gameObject.SetActive (false);
				m_ballTmNumTxt.gameObject.SetActive (true);
			} else {//无尽模式失败 重新计算
				if(m_shotNum>m_ditNum){//没有达到条件 提示失败
					m_FailView.gameObject.SetActive (true);
				}
				m_ballNumTxt.gameObject.SetActive (true);//展示状态
				m_ballErNumTxt.gameObject.SetActive (false);
				m_ballDrNumTxt.gameObject.SetActive (true);
				m_ballTmNumTxt.gameObject.SetActive (false);
			}
		}
		//sh color
		m_colorInd = (int)(UnityEngine.Random.value*AppConst.m_TrapColors.Length);//区域颜色
		SplintView.m_ind = (int)(UnityEngine.Random.value*AppConst.m_SplintColors.Length);

		removeAllChild (m_effBg);
		removeAllChild (m_ballBg);

		// Default group, used when no branch below assigns one.
		TrapGroupData trapGroup = AppConst.m_trapGroupRandId[0];
		// Mission pools, for rounds up to 4: players at mission 10 or lower draw from the easy A
		// pool in rounds 1–2 and the easy B pool in rounds 3–4, players up to mission 20 from the
		// normal pools, and players beyond that from the mixed AB pool. Rounds after 4 draw from
		// pool C.
		if (m_gameMod == GameModel.missGame) {
			//拨数不定
			if(Singleton<GameManager>.Instance.m_roundInd <= 4){
				if(Singleton<GameManager>.Instance.m_UserInfo.m_missInd <= 10){
					if(Singleton<GameManager>.Instance.m_roundInd <= 2){
						// Avoids repeats: if the random index equals the last one, it steps back
						// by one, and 0 becomes 1 instead. With a last index of 3, a roll of 3
						// becomes 2.
						int mInd = (int)(UnityEngine.Random.value*AppConst.m_trapGroupIdA_EASY.Length);
						if(mInd == m_trapInd){
							mInd --;
							if(mInd<0){
								mInd = 1;
							}
						}
						trapGroup = AppConst.m_trapGroupIdA_EASY[mInd];
						m_trapTp = 1;
						m_trapInd = mInd;
					}else if(Singleton<GameManager>.Instance.m_roundInd <= 4){
						int mInd = (int)(UnityEngine.Random.value*AppConst.m_trapGroupIdB_EASY.Length);
						if(mInd == m_trapInd){
							mInd --;
							if(mInd<0){
								mInd = 1;
							}
						}
						trapGroup = AppConst.m_trapGroupIdB_EASY[mInd];
						m_trapTp = 2;
						m_trapInd = mInd;
					}
				}else if(Singleton<GameManager>.Instance.m_UserInfo.m_missInd <= 20){
					if(Singleton<GameManager>.Instance.m_roundInd <= 2){
						int mInd = (int)(UnityEngine.Random.value*AppConst.m_trapGroupIdA_Normal.Length);
						if(mInd == m_trapInd){
							mInd --;
							if(mInd<0){
								mInd = 1;
							}
						}
						trapGroup = AppConst.m_trapGroupIdA_Normal[mInd];
						m_trapTp = 1;
						m_trapInd = mInd;
					}else if(Singleton<GameManager>.Instance.m_roundInd <= 4){
						int mInd = (int)(UnityEngine.Random.value*AppConst.m_trapGroupIdB_Normal.Length);
						if(mInd == m_trapInd){
							mInd --;
							if(mInd<0){
								mInd = 1;
							}
						}
						trapGroup = AppConst.m_trapGroupIdB_Normal[mInd];
						m_trapTp = 2;
						m_trapInd = mInd;
					}
				}else{
					int mInd = (int)(UnityEngine.Random.value*AppConst.m_trapGroupIdAB.Length);
					if(mInd == m_trapInd){
						mInd --;
						if(mInd<0){
							mInd = 1;
						}
					}
					trapGroup = AppConst.m_trapGroupIdAB[mInd];
					m_trapTp = 1;
					m_trapInd = mInd;
				}
			}else{//综合机关
				int mInd = (int)(UnityEngine.Random.value*AppConst.m_trapGroupIdC.Length);
				if(mInd == m_trapInd){
					mInd --;
					if(mInd<0){
						mInd = 1;
					}
				}
				trapGroup = AppConst.m_trapGroupIdC[mInd];
				m_trapTp = 3;
				m_trapInd = mInd;
			}
			//是否添加结算连击积分
			if(m_scoreConValMax>0){//uesdscore
				addConScore(m_scoreConValMax);
			}
			m_scoreConVal = 0;
			m_scoreConValMax = 0;
		} else if (m_gameMod == GameModel.timeEnd) {
			// Timed pools by round: rounds up to 7 use the easy AB pool, rounds up to 15 the
			// normal AB pool, and later rounds the random pool, each with the same repeat
			// avoidance.
			if(Singleton<GameManager>.Instance.m_roundInd <= 7){
				int mInd = (int)(UnityEngine.Random.value*(AppConst.m_trapGroupIdAB_EASY.Length-1));
				if(mInd == m_trapInd){
					mInd --;
					if(mInd<0){
						mInd = 1;
					}
				}
				trapGroup = AppConst.m_trapGroupIdAB_EASY[mInd];
				m_trapTp = 4;
				m_trapInd = mInd;
			}else if(Singleton<GameManager>.Instance.m_roundInd <= 15){
				int mInd = (int)(UnityEngine.Random.value*(AppConst.m_trapGroupIdAB_Normal.Length-1));
				if(mInd == m_trapInd){
					mInd --;
					if(mInd<0){
						mInd = 1;
					}
				}
				trapGroup = AppConst.m_trapGroupIdAB_Normal[mInd];
				m_trapTp = 4;
				m_trapInd = mInd;
			}else{
				int mInd = (int)(UnityEngine.Random.value*(AppConst.m_trapGroupRandId.Length-1));
				if(mInd == m_trapInd){
					mInd --;
					if(mInd<0){
						mInd = 1;
					}
				}
				trapGroup = AppConst.m_trapGroupRandId[mInd];
				m_trapTp = 4;
				m_trapInd = mInd;
			}

			// Stores the highest round reached in timed mode and calls OnPause whenever a new best
			// is set.
			if(Singleton<GameManager>.Instance.m_UserInfo.m_timeEndMax < Singleton<GameManager>.Instance.m_roundInd){
				Singleton<GameManager>.Instance.m_UserInfo.m_timeEndMax = Singleton<GameManager>.Instance.m_roundInd;
				Singleton<GameManager>.Instance.OnPause();
			}
		} else {//挑战
			// Challenge pools use wider bands: rounds up to 10 use the easy pool, rounds up to 20
			// the normal pool, then the random pool.
			if(Singleton<GameManager>.Instance.m_roundInd <= 10){
				int mInd = (int)(UnityEngine.Random.value*(AppConst.m_trapGroupIdAB_EASY.Length-1));
				if(mInd == m_trapInd){
					mInd --;
					if(mInd<0){
						mInd = 1;
					}
				}
				trapGroup = AppConst.m_trapGroupIdAB_EASY[mInd];
				m_trapTp = 4;
				m_trapInd = mInd;
			}else if(Singleton<GameManager>.Instance.m_roundInd <= 20){
				int mInd = (int)(UnityEngine.Random.value*(AppConst.m_trapGroupIdAB_Normal.Length-1));
				if(mInd == m_trapInd){
					mInd --;
					if(mInd<0){
						mInd = 1;
					}
				}
				trapGroup = AppConst.m_trapGroupIdAB_Normal[mInd];
				m_trapTp = 4;
				m_trapInd = mInd;
			}else{
				int mInd = (int)(UnityEngine.Random.value*(AppConst.m_trapGroupRandId.Length-1));
				if(mInd == m_trapInd){
					mInd --;
					if(mInd<0){
						mInd = 1;
					}
				}
				trapGroup = AppConst.m_trapGroupRandId[mInd];
				m_trapTp = 4;
				m_trapInd = mInd;
			}

			// At rounds 15 and 30, a chest whose button is unlocked is opened automatically, after
			// the event is reported to the Android side.
			if(Singleton<GameManager>.Instance.m_roundInd == 15){
				if(m_rwBoxObj!=null && m_rwBoxObj.gameObject.GetComponent<Button>()!=null &&
				   m_rwBoxObj.gameObject.GetComponent<Button>().interactable){
					ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc("UseTools","主动宝箱1");
					clickBunds();
				}
			}else if(Singleton<GameManager>.Instance.m_roundInd == 30){
				if(m_rwBoxObj!=null && m_rwBoxObj.gameObject.GetComponent<Button>()!=null &&
				   m_rwBoxObj.gameObject.GetComponent<Button>().interactable){
					ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc("UseTools","主动宝箱2");
					clickBunds();
				}
			}

			// Stores a new best challenge score before the combo bonus below is added.
			if(Singleton<GameManager>.Instance.m_UserInfo.m_reEndMax < m_scoreVal){
				Singleton<GameManager>.Instance.m_UserInfo.m_reEndMax = m_scoreVal;
				Singleton<GameManager>.Instance.OnPause();
			}
			//是否添加结算连击积分
			if(m_scoreConValMax>0){//uesdscore
				addConScore(m_scoreConValMax);
			}
			m_scoreConVal = 0;
			m_scoreConValMax = 0;
		}
		string groupId = trapGroup.m_id;

		//design
		if (m_gameMod == GameModel.timeEnd) {
			addTrapGroup (groupId);
		} else {
			addTrapGroup (groupId);
		}

		//showtips
		if (Singleton<GameManager>.Instance.m_ballNum > 0) {//roundtips 有则显示
			int tipsInd = (int)(UnityEngine.Random.value * AppConst.m_Tips.Length);
			TipsDialogView.showTipsEf (AppConst.m_Tips [tipsInd], m_effBg);
		}
		//initData
		if (m_gameMod == GameModel.missGame) {
			// Leftover mission balls become extra balls: each ball unused in the previous round is
			// added to m_ballErNum, and clickShot fires one of them with each later shot. The
			// shake, sound and vibration are skipped on the first round, while m_misRoundInd is
			// still -1.
			Singleton<GameManager>.Instance.m_ballErNum += Singleton<GameManager>.Instance.m_ballNum;
			if(Singleton<GameManager>.Instance.m_ballNum > 0 && m_misRoundInd>=0){//有额外球
				MainMenuView.m_this.m_CameraShark.doShark();
				AudioManager.PlayEffectAudio("winshort",false,false);//sound
				ControlsBase<AndroidControl>.Instance.PlayShock(100);
			}
			Singleton<GameManager>.Instance.m_ballNum = trapGroup.m_ballnum;
			m_misRoundInd++;
			flushJind ();
		} else if (m_gameMod == GameModel.timeEnd) {
			// Timed bonus: a round cleared within its target adds 5 seconds, with shake and sound
			// when balls were left over.
			if(m_shotNum<=m_ditNum){
				if(Singleton<GameManager>.Instance.m_ballNum > 0){
					ControlsBase<AndroidControl>.Instance.PlayShock(50);
					MainMenuView.m_this.m_CameraShark.doShark();
					AudioManager.PlayEffectAudio("winshort",false,false);//sound
				}
				Singleton<GameManager>.Instance.m_timeNums += 5;
				showAddTimes(5);
			}
			Singleton<GameManager>.Instance.m_ballNum = trapGroup.m_ballnum;
			flushJind ();
		} else {
			//gett
			if(m_shotNum<=m_ditNum){
				if(Singleton<GameManager>.Instance.m_ballNum > 0){
					ControlsBase<AndroidControl>.Instance.PlayShock(50);
					MainMenuView.m_this.m_CameraShark.doShark();
					AudioManager.PlayEffectAudio("winshort",false,false);//sound
				}
			
				//gett
				if(Singleton<GameManager>.Instance.m_roundInd <= 10){
					// Challenge bonus for a round cleared within its target: it adds 60 %, 50 % or
					// 40 % of the target by round band, truncated, and at least 2. A target of 8
					// in round 5 adds 4; a target of 3 gives 1, which is raised to 2.
					int val = (int)(m_ditNum*0.6);
					if(val<=1){
						val = 2;
					}
					Singleton<GameManager>.Instance.m_ballNum += val;
				}else if(Singleton<GameManager>.Instance.m_roundInd <= 20){
					int val = (int)(m_ditNum*0.5);
					if(val<=1){
						val = 2;
					}
					Singleton<GameManager>.Instance.m_ballNum += val;
				}else{
					int val = (int)(m_ditNum*0.4);
					if(val<=1){
						val = 2;
					}
					Singleton<GameManager>.Instance.m_ballNum += val;
				}
			}
			flushJind ();
		}
		//shottyp
		m_shotNum = 0;
		//ditNum
		if(Singleton<GameManager>.Instance.m_roundInd <= 10){
			// The next target comes from the group's ball count: the full count up to round 10, 80
			// % up to round 20 and 60 % after that, truncated and never below 1. With 8 balls the
			// targets are 8, then 6, then 4.
			m_ditNum = (int)(trapGroup.m_ballnum*1.0);//根据球数量决定
			m_ditLostNum = (int)(trapGroup.m_ballnum*1.0);
		}else if(Singleton<GameManager>.Instance.m_roundInd <= 20){
			m_ditNum = (int)(trapGroup.m_ballnum*0.8);//根据球数量决定
			m_ditLostNum = (int)(trapGroup.m_ballnum*0.8);
		}else{
			m_ditNum = (int)(trapGroup.m_ballnum*0.6);//根据球数量决定
			m_ditLostNum = (int)(trapGroup.m_ballnum*0.6);
		}
		if(m_ditNum<=0){
			m_ditNum = 1;
			m_ditLostNum = 1;
		}
		//show num
		flushBallNum(true);
	}
	//移除所有子物体
	private void removeAllChild(Transform tran){
		// Unity's Destroy takes effect at the end of the frame, so childCount stays the same
		// during the loop and forward indexing reaches every child.
		for (int i=0; i<tran.childCount; i++) {
			if(tran.GetChild(i).transform != null){
				GameObject.Destroy(tran.GetChild(i).gameObject);
			}
		}
	}
	/// <summary>
	/// Holds the group id between addTrapGroup and the delayed doAdd; for example, "a1" loads
	/// "Prefab/MainGame/TrapGroup_a1".
	/// </summary>
	private string m_trapAddStr = "a1";
	/// <summary>
	/// Clears the old layout at once. With isDelay, the new layout appears 0.5 s later through
	/// Invoke, which clickBack cancels by name; nextRound uses the default delay.
	/// </summary>
	private void addTrapGroup(string ind,bool isDelay=true){
		removeAllChild (m_trapBg);
		m_trapAddStr = ind;
		if (isDelay) {
			Invoke("doAdd",0.5f);
		}else{
			doAdd();
		}
	}
	/// <summary>
	/// Instantiates the group named by m_trapAddStr under the trap root, with zero local position
	/// and unit scale so it sits where the root is placed.
	/// </summary>
	private void doAdd(){
		GameObject item = GameObject.Instantiate(ResourcesLoad.Load<GameObject>("Prefab/MainGame/TrapGroup_"+m_trapAddStr));
		item.transform.SetParent(m_trapBg);
		item.transform.localPosition = new Vector3(0f,0f,0f);
		item.transform.localScale = new Vector3(1f,1f,1f);
	}
	// Update is called once per frame
	void Update () {
		// While unlimited fire runs, the countdown text follows the draining fill image each
		// frame.
		if(m_isREndBalling){
			m_rEndTImeTxt.text = (m_rEndImg.fillAmount*10f).ToString("F1")+"s";
		}
		//处理安卓返回事件
		if (Input.GetKeyDown(KeyCode.Escape)) {
			clickBack();
			return;
		}
	}
	//刷新球数量
	private void flushBallNum(bool isScale=false){
		// Refreshes the ball labels and boxes. With isScale, the count pops from 2.5× back to
		// normal in 0.4 s.
		m_ballNumTxt.text = "x "+Singleton<GameManager>.Instance.m_ballNum;

		if (isScale) {
			m_ballNumTxt.transform.localScale = new Vector3(2.5f,2.5f,2.5f);
			Sequence mySequence = DOTween.Sequence ();
			mySequence.Append (m_ballNumTxt.transform.DOScale (new Vector3(1f,1f,1f),0.4f).SetEase (Ease.OutBack));
		}
		// Mission mode shows the extra-ball reward and, with isScale, slides it from (-200,-400)
		// through (0,-350) to (200,-400) while it grows to 1.5× and back. The other modes show the
		// round target m_ditLostNum.
		if (m_gameMod == GameModel.missGame) {
			m_ballErNumTxt.text = "额外奖励 +\n"+Singleton<GameManager>.Instance.m_ballErNum+"个球";
			if (isScale) {
				m_ballErNumTxt.transform.localPosition = new Vector3(-200,-400,0);
				m_ballErNumTxt.transform.localScale = new Vector3(1f,1f,1f);
				Sequence ballnumSequence = DOTween.Sequence ();
				ballnumSequence.Append (m_ballErNumTxt.transform.DOLocalMove (new Vector3(0,-350,0), 0.5f).SetEase (Ease.InSine));
				ballnumSequence.AppendInterval (0.2f);
				ballnumSequence.Append (m_ballErNumTxt.transform.DOLocalMove (new Vector3(200,-400,0), 0.5f).SetEase (Ease.OutSine));
				ballnumSequence.Insert(0f,m_ballErNumTxt.transform.DOScale(new Vector3(1.5f,1.5f,1.5f),1f));
				ballnumSequence.Insert(0.7f,m_ballErNumTxt.transform.DOScale(new Vector3(1f,1f,1f),1f));
				ballnumSequence.SetEase (Ease.Linear);
			}
		} else if (m_gameMod == GameModel.timeEnd) {
			m_ballTmNumTxt.text = m_ditLostNum + " 个球内胜利\n 赢得奖励.";
			if (isScale) {
				m_ballTmNumTxt.transform.localScale = new Vector3(2.5f,2.5f,2.5f);
				Sequence ballnumSequence = DOTween.Sequence ();
				ballnumSequence.Append (m_ballTmNumTxt.transform.DOScale(new Vector3(1f,1,1),0.4f));
			}
		} else {
			m_ballDrNumTxt.text = m_ditLostNum + " 个球内胜利\n 赢得奖励.";
			if (isScale) {
				m_ballDrNumTxt.transform.localScale = new Vector3(2.5f,2.5f,2.5f);
				Sequence ballnumSequence = DOTween.Sequence ();
				ballnumSequence.Append (m_ballDrNumTxt.transform.DOScale(new Vector3(1f,1,1),0.4f));
			}
		}

		//showball
		m_ballBox.showNum (Singleton<GameManager>.Instance.m_ballNum);
		m_ballErBox.showNum (Singleton<GameManager>.Instance.m_ballErNum);
	}
	/// <summary>
	/// Builds the ball prefab path from a one-based number, zero-padded below 10; with ind at 0 it
	/// gives "Prefab/Ball/bullet_01".
	/// </summary>
	public string getBallId(){
		//------------------get
		string path = "Prefab/Ball/bullet_01";
		int ind = 0;
		if (ind < 9) {
			path = "Prefab/Ball/bullet_0"+(ind+1);
		} else {
			path = "Prefab/Ball/bullet_"+(ind+1);
		}
		//-----------------customball
		return path;
	}
	public string getBallErId(){
		return "Prefab/Ball/bullet_er";
	}
	/// <summary>
	/// Fires a six-ball spread around the muzzle: balls at (±2,0) and (±1.5,±1.5), each given the
	/// aim plus its own offset, ±3 sideways for the pair on the axis and ±2 on both axes for the
	/// diagonals. The forces use 600 and 730 per unit and 35000 forward, a little under the main
	/// ball's 770 and 37000.
	/// </summary>
	private void shotSan(float tmpSX ,float tmpSY,float tmpAddX,float tmpAddY){
		{//0
			GameObject item = GameObject.Instantiate(ResourcesLoad.Load<GameObject>(getBallId()));
			item.transform.SetParent(m_ballBg);
			item.transform.localPosition = new Vector3(-2f,0f,0f);
			float addSuV = -3f;
			float addSgV = 0f;
			item.GetComponentsInChildren<Rigidbody>()[0].AddRelativeForce(transform.TransformDirection(new Vector3((tmpSX+tmpAddX+addSuV)*600f,(tmpSY+tmpAddY+addSgV)*730f,35000)));
		}
		{//1
			GameObject item = GameObject.Instantiate(ResourcesLoad.Load<GameObject>(getBallId()));
			item.transform.SetParent(m_ballBg);
			item.transform.localPosition = new Vector3(2f,0f,0f);
			float addSuV = 3f;
			float addSgV = 0f;
			item.GetComponentsInChildren<Rigidbody>()[0].AddRelativeForce(transform.TransformDirection(new Vector3((tmpSX+tmpAddX+addSuV)*600f,(tmpSY+tmpAddY+addSgV)*730f,35000)));
		}
		{//2
			GameObject item = GameObject.Instantiate(ResourcesLoad.Load<GameObject>(getBallId()));
			item.transform.SetParent(m_ballBg);
			item.transform.localPosition = new Vector3(-1.5f,1.5f,0f);
			float addSuV = -2f;
			float addSgV = 2f;
			item.GetComponentsInChildren<Rigidbody>()[0].AddRelativeForce(transform.TransformDirection(new Vector3((tmpSX+tmpAddX+addSuV)*600f,(tmpSY+tmpAddY+addSgV)*730f,35000)));
		}
		{//3
			GameObject item = GameObject.Instantiate(ResourcesLoad.Load<GameObject>(getBallId()));
			item.transform.SetParent(m_ballBg);
			item.transform.localPosition = new Vector3(1.5f,1.5f,0f);
			float addSuV = 2f;
			float addSgV = 2f;
			item.GetComponentsInChildren<Rigidbody>()[0].AddRelativeForce(transform.TransformDirection(new Vector3((tmpSX+tmpAddX+addSuV)*600f,(tmpSY+tmpAddY+addSgV)*730f,35000)));
		}
		{//4
			GameObject item = GameObject.Instantiate(ResourcesLoad.Load<GameObject>(getBallId()));
			item.transform.SetParent(m_ballBg);
			item.transform.localPosition = new Vector3(-1.5f,-1.5f,0f);
			float addSuV = -2f;
			float addSgV = -2f;
			item.GetComponentsInChildren<Rigidbody>()[0].AddRelativeForce(transform.TransformDirection(new Vector3((tmpSX+tmpAddX+addSuV)*600f,(tmpSY+tmpAddY+addSgV)*730f,35000)));
		}
		{//5
			GameObject item = GameObject.Instantiate(ResourcesLoad.Load<GameObject>(getBallId()));
			item.transform.SetParent(m_ballBg);
			item.transform.localPosition = new Vector3(1.5f,-1.5f,0f);
			float addSuV = 2f;
			float addSgV = -2f;
			item.GetComponentsInChildren<Rigidbody>()[0].AddRelativeForce(transform.TransformDirection(new Vector3((tmpSX+tmpAddX+addSuV)*600f,(tmpSY+tmpAddY+addSgV)*730f,35000)));
		}
	}
	//射击
	public void clickShot(){
		// With no balls left, nothing fires, not even special ammo.
		if(Singleton<GameManager>.Instance.m_ballNum<=0){
			return;
		}

		//------------------------------------new Date
		m_shootIndVal ++;
		// m_shootIndVal rises with each click that gets this far; at 2 it resets and
		// showHbopenview is called, so that call comes on every second such shot. initGameView
		// also adds one.
		if(m_shootIndVal >=2 ){
			m_shootIndVal = 0;
			MainMenuView.m_this.showHbopenview();
		}
		//------------------------------------end
		//-------------------------yun

		float mSWidth = (m_sizePos2.localPosition.x-m_sizePos1.localPosition.x);//x-320
		// Scales the aim from the play-area markers: randMaxBi is the marker width over 720, and
		// randMinBi is their vertical difference over 1280. A width of 360 gives 0.5.
		float mSHeight = (m_sizePos1.localPosition.y - m_sizePos2.localPosition.y);//y180 -

		float scWidth = Screen.width;//1920
		float scHeight = Screen.height;//1242

		//1/6 -1/6
		float randMaxBi = mSWidth/(720f);//6000/800   360
		//-1/6 -1/6
		float randMinBi = mSHeight/(1280f);// 6000/800 900

		Vector3 mos = Input.mousePosition;

		// Maps the touch to the range -1 at the left or bottom edge, 0 at the centre and +1 at the
		// right or top edge.
		float tmpMX = (mos.x-scWidth/2f)/(scWidth/2f);
		float tmpMY = (mos.y-scHeight/2f)/(scHeight/2f);

		//shotball
		float tmpSX = 0.0f;
		float tmpSY = 6f;
		// Touching the right edge with randMaxBi 0.5 gives tmpAddX 10, so a sideways force of
		// 10*600 = 6000. A centre touch gives the main ball (0, 6*770 = 4620, 37000). That vector
		// is rotated by this view's transform and then applied as a relative force.
		float tmpAddX = tmpMX*20f*randMaxBi; 
		float tmpAddY = tmpMY*30f*randMinBi;


		{	//0
			GameObject item = GameObject.Instantiate(ResourcesLoad.Load<GameObject>(getBallId()));
			item.transform.SetParent(m_ballBg);
			item.transform.localPosition = new Vector3(0f,0f,0f);
			// The main ball is launched on every shot that gets past the ball check, and carries
			// the bomb and black-hole flags to its BallView.
			item.GetComponentsInChildren<Rigidbody>()[0].AddRelativeForce(transform.TransformDirection(new Vector3((tmpSX+tmpAddX)*600f,(tmpSY+tmpAddY)*770f,37000)));
			item.GetComponentsInChildren<BallView>()[0].m_isBumpBall = m_isBumpBall;
			item.GetComponentsInChildren<BallView>()[0].m_isBlackBall = m_isBlackBall;
		}

		// Special-ammo shot: it fires the active tool guns, clears the bomb and black-hole flags,
		// and neither spends a ball nor adds to m_shotNum. Unlimited fire stays armed until
		// ReEndStop, so every shot in those ten seconds takes this branch for free.
		if (m_isBumpBall || m_isBlackBall || m_isREndBall) {

			if(m_toolWeaspon1.gameObject.activeSelf){
				m_toolWeaspon1.DoShoot(mos);
			}
			if(m_toolWeaspon2.gameObject.activeSelf){
				m_toolWeaspon2.DoShoot(mos);
			}
			if(m_toolWeaspon3.gameObject.activeSelf){
				m_toolWeaspon3.DoShoot(mos);
			}
			if(m_toolWeaspon4.gameObject.activeSelf){
				m_toolWeaspon4.DoShoot(mos);
			}

			// After the one-shot flags are cleared, a pending spread fires in the same click with
			// the special muzzle effect. The gun shown afterwards is the unlimited-fire gun while
			// that tool runs, and the default gun otherwise.
			m_isBumpBall = false;
			m_isBlackBall = false;
			removeAllChild (m_gunEfBg);
			//--------------------------new Data
			if (m_isSanBall) {

				m_isSanBall = false;
				GameObject item = GameObject.Instantiate(ResourcesLoad.Load<GameObject>("Effect_Prefab/Prefab/Battery_Effect_02"));
				item.transform.SetParent(m_gunEfBg);
				item.transform.localPosition = Vector3.zero;
				item.transform.localScale = Vector3.one;

				//--------------------------new Date
				//散弹
				shotSan(tmpSX ,tmpSY,tmpAddX,tmpAddY);

			} else {
				GameObject item = GameObject.Instantiate(ResourcesLoad.Load<GameObject>("Effect_Prefab/Prefab/Battery_Effect_02"));
				item.transform.SetParent(m_gunEfBg);
				item.transform.localPosition = Vector3.zero;
				item.transform.localScale = Vector3.one;
			}
			//--------end
			if(m_isSanBall){
				m_WeasponView.gameObject.SetActive(false);
				m_toolWeaspon1.gameObject.SetActive (false);
				m_toolWeaspon2.gameObject.SetActive (false);
				m_toolWeaspon3.gameObject.SetActive (true);
				m_toolWeaspon4.gameObject.SetActive (false);
			}else if(m_isREndBalling){
				m_WeasponView.gameObject.SetActive(false);
				m_toolWeaspon1.gameObject.SetActive (false);
				m_toolWeaspon2.gameObject.SetActive (true);
				m_toolWeaspon3.gameObject.SetActive (false);
				m_toolWeaspon4.gameObject.SetActive (false);
			}else{
				m_WeasponView.gameObject.SetActive(true);
				m_toolWeaspon1.gameObject.SetActive (false);
				m_toolWeaspon2.gameObject.SetActive (false);
				m_toolWeaspon3.gameObject.SetActive (false);
				m_toolWeaspon4.gameObject.SetActive (false);
			}
		}else if(m_isSanBall){
			
			if(m_toolWeaspon1.gameObject.activeSelf){
				m_toolWeaspon1.DoShoot(mos);
			}
			if(m_toolWeaspon2.gameObject.activeSelf){
				m_toolWeaspon2.DoShoot(mos);
			}
			if(m_toolWeaspon3.gameObject.activeSelf){
				m_toolWeaspon3.DoShoot(mos);
			}
			if(m_toolWeaspon4.gameObject.activeSelf){
				m_toolWeaspon4.DoShoot(mos);
			}
			// A spread on its own costs no ball either: it adds the six-ball volley and then
			// restores the unlimited-fire or default gun.
			m_isSanBall = false;
			removeAllChild (m_gunEfBg);
			GameObject item = GameObject.Instantiate(ResourcesLoad.Load<GameObject>("Effect_Prefab/Prefab/Battery_Effect_02"));
			item.transform.SetParent(m_gunEfBg);
			item.transform.localPosition = Vector3.zero;
			item.transform.localScale = Vector3.one;

			//--------------------------new Date
			//散弹
			shotSan(tmpSX ,tmpSY,tmpAddX,tmpAddY);
			
			if(m_isREndBalling){
				m_WeasponView.gameObject.SetActive(false);
				m_toolWeaspon1.gameObject.SetActive (false);
				m_toolWeaspon2.gameObject.SetActive (true);
				m_toolWeaspon3.gameObject.SetActive (false);
				m_toolWeaspon4.gameObject.SetActive (false);
			}else{
				m_WeasponView.gameObject.SetActive(true);
				m_toolWeaspon1.gameObject.SetActive (false);
				m_toolWeaspon2.gameObject.SetActive (false);
				m_toolWeaspon3.gameObject.SetActive (false);
				m_toolWeaspon4.gameObject.SetActive (false);
			}
		}else{
			// Ordinary shot: it closes the current combo run into the round's best, counts the
			// shot, spends one ball and plays the normal muzzle effect.
			if(m_scoreConVal>m_scoreConValMax){//uesdscore
				m_scoreConValMax = m_scoreConVal;
			}
			m_scoreConVal = 0;
			m_shotNum ++;
			Singleton<GameManager>.Instance.m_ballNum --;
			removeAllChild (m_gunEfBg);
			GameObject item = GameObject.Instantiate(ResourcesLoad.Load<GameObject>("Effect_Prefab/Prefab/Battery_Effect_01"));
			item.transform.SetParent(m_gunEfBg);
			item.transform.localPosition = Vector3.zero;
			item.transform.localScale = Vector3.one;
		}
		//------------------------------------------end

		if(Singleton<GameManager>.Instance.m_ballErNum>0){
			// While extras remain, one extra ball goes out with each shot, with a stronger upward
			// push of (tmpSY+1)*800, which is 5600 at the centre, and 35000 forward.
			Singleton<GameManager>.Instance.m_ballErNum --;
			GameObject item = GameObject.Instantiate(ResourcesLoad.Load<GameObject>(getBallErId()));
			item.transform.SetParent(m_ballBg);
			item.transform.localPosition = new Vector3(0f,0f,0f);
			item.GetComponentsInChildren<Rigidbody>()[0].AddRelativeForce(transform.TransformDirection(new Vector3((tmpSX+tmpAddX)*600f,(tmpSY+1f+tmpAddY)*800f,35000)));
		}
		flushBallNum (false);
		//------------------------------------------new Date
		m_WeasponView.DoShoot(mos);
		//------------------------------------------end
		AudioManager.PlayEffectAudio("shoot",false,false);//sound
		// Running out of balls ends the run at once through gameFail; a timed run can also end
		// from loopTimes.
		if(Singleton<GameManager>.Instance.m_ballNum <= 0){//出现fail
			flushBallNum(false);
			gameFail ();
		}
	}
	//点击返回
	public void clickBack(){
		//-------endShow
		removeAllChild (m_trapBg);
		// Leaving the game clears traps and balls and cancels the pending trap spawn and the timer
		// by name, so neither fires into the hidden screen; it then returns to the main menu.
		removeAllChild (m_ballBg);
		this.CancelInvoke ("doAdd");
		this.CancelInvoke ("loopTimes");
		this.gameObject.SetActive (false);
		MainMenuView.m_this.initView (false);
	}
	//click Tool ball
	//click btn Tool 爆炸球
	public void clickBumpTool(){
		// Bomb tool: a successful AddTools(1, -1) arms it directly; otherwise a rewarded ad is
		// shown, and its first callback arms it. Either way the next clickShot fires through the
		// bomb gun and then clears the flag. The report string differs between the two paths and
		// ends with the mode number.
		if (Singleton<GameManager>.Instance.AddTools (1, -1)) {
			m_isBumpBall = true;
			
			GameObject item = GameObject.Instantiate(ResourcesLoad.Load<GameObject>("Effect_Prefab/Prefab/Tips_BOOM_Ani_EN"));
			item.transform.SetParent(m_effBg);
			item.transform.localPosition = new Vector3(0,0,0);
			item.transform.localScale = new Vector3(1f,1f,1f);
			setBtnTp (false);
			ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc ("UseTools", "炸弹免费"+m_gameMod);
			m_WeasponView.gameObject.SetActive(false);
			m_toolWeaspon1.gameObject.SetActive (true);
			m_toolWeaspon2.gameObject.SetActive (false);
			m_toolWeaspon3.gameObject.SetActive (false);
			m_toolWeaspon4.gameObject.SetActive (false);
		}else{
		// Only the first of the three ad callbacks changes state; the other two leave the bomb
		// unarmed.
		ControlsBase<AdControl>.Instance.ShowRwAd("7",delegate() {
			m_isBumpBall = true;
			
			GameObject item = GameObject.Instantiate(ResourcesLoad.Load<GameObject>("Effect_Prefab/Prefab/Tips_BOOM_Ani_EN"));
			item.transform.SetParent(m_effBg);
			item.transform.localPosition = new Vector3(0,0,0);
			item.transform.localScale = new Vector3(1f,1f,1f);
			setBtnTp (false);
			ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc ("UseTools", "炸弹广告"+m_gameMod);
			m_WeasponView.gameObject.SetActive(false);
			m_toolWeaspon1.gameObject.SetActive (true);
			m_toolWeaspon2.gameObject.SetActive (false);
			m_toolWeaspon3.gameObject.SetActive (false);
			m_toolWeaspon4.gameObject.SetActive (false);
		}, delegate() {
		}, delegate() {
		});
		}
	}
	//click btn Tool 黑洞
	public void clickBlackTool(){
		// Black-hole tool: the same pattern with AddTools(4, -1), arming the black-hole gun for
		// the next shot.
		if (Singleton<GameManager>.Instance.AddTools (4, -1)) {
			m_isBlackBall = true;
			
			GameObject item = GameObject.Instantiate(ResourcesLoad.Load<GameObject>("Effect_Prefab/Prefab/Tips_Black_Ani"));
			item.transform.SetParent(m_effBg);
			item.transform.localPosition = new Vector3(0,0,0);
			item.transform.localScale = new Vector3(1f,1f,1f);
			setBtnTp (false);
			ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc ("UseTools", "黑洞免费"+m_gameMod);
			m_WeasponView.gameObject.SetActive(false);
			m_toolWeaspon1.gameObject.SetActive (false);
			m_toolWeaspon2.gameObject.SetActive (false);
			m_toolWeaspon3.gameObject.SetActive (false);
			m_toolWeaspon4.gameObject.SetActive (true);
		}else{
		ControlsBase<AdControl>.Instance.ShowRwAd("8",delegate() {
			m_isBlackBall = true;
			
			GameObject item = GameObject.Instantiate(ResourcesLoad.Load<GameObject>("Effect_Prefab/Prefab/Tips_Black_Ani"));
			item.transform.SetParent(m_effBg);
			item.transform.localPosition = new Vector3(0,0,0);
			item.transform.localScale = new Vector3(1f,1f,1f);
			setBtnTp (false);
			ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc ("UseTools", "黑洞广告"+m_gameMod);
			m_WeasponView.gameObject.SetActive(false);
			m_toolWeaspon1.gameObject.SetActive (false);
			m_toolWeaspon2.gameObject.SetActive (false);
			m_toolWeaspon3.gameObject.SetActive (false);
			m_toolWeaspon4.gameObject.SetActive (true);
		}, delegate() {
		}, delegate() {
		});
		}
	}
	//click btn Tool 无限射击
	public void clickReEndTool(){
		// Using unlimited fire while it runs is ignored, so the countdown cannot be stacked or
		// restarted.
		if (m_isREndBalling) {
			return;
		}
		if (Singleton<GameManager>.Instance.AddTools (2, -1)) {
			m_isREndBalling = true;
			m_isREndBall = true;
			// Cancelling first keeps only one ReEndStop pending, and that call clears the flags
			// after 10 s. The fill image drains linearly from 1 to 0 over the same 10 s, and
			// Update turns it into seconds: 0.45 shows "4.5s".
			this.CancelInvoke("ReEndStop");
			Invoke("ReEndStop",10f);
			m_rEndImg.gameObject.SetActive (true);
			m_rEndImg.fillAmount = 1f;
			m_rEndImg.DOFillAmount (0, 10f).SetEase (Ease.Linear);
			
			GameObject item = GameObject.Instantiate(ResourcesLoad.Load<GameObject>("Effect_Prefab/Prefab/Tips_Infinite_Ani"));
			item.transform.SetParent(m_effBg);
			item.transform.localPosition = new Vector3(0,0,0);
			item.transform.localScale = new Vector3(1f,1f,1f);
			setBtnTp (false);
			ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc ("UseTools", "无限火力免费"+m_gameMod);
			m_WeasponView.gameObject.SetActive(false);
			m_toolWeaspon1.gameObject.SetActive (false);
			m_toolWeaspon2.gameObject.SetActive (true);
			m_toolWeaspon3.gameObject.SetActive (false);
			m_toolWeaspon4.gameObject.SetActive (false);
		}else{
		ControlsBase<AdControl>.Instance.ShowRwAd("9",delegate() {
			m_isREndBalling = true;
			m_isREndBall = true;
			this.CancelInvoke("ReEndStop");
			Invoke("ReEndStop",10f);
			m_rEndImg.gameObject.SetActive (true);
			m_rEndImg.fillAmount = 1f;
			m_rEndImg.DOFillAmount (0, 10f).SetEase (Ease.Linear);
			
			GameObject item = GameObject.Instantiate(ResourcesLoad.Load<GameObject>("Effect_Prefab/Prefab/Tips_Infinite_Ani"));
			item.transform.SetParent(m_effBg);
			item.transform.localPosition = new Vector3(0,0,0);
			item.transform.localScale = new Vector3(1f,1f,1f);
			setBtnTp (false);
			ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc ("UseTools", "无限火力广告"+m_gameMod);
			m_WeasponView.gameObject.SetActive(false);
			m_toolWeaspon1.gameObject.SetActive (false);
			m_toolWeaspon2.gameObject.SetActive (true);
			m_toolWeaspon3.gameObject.SetActive (false);
			m_toolWeaspon4.gameObject.SetActive (false);
		}, delegate() {
		}, delegate() {
		});
		}
	}
	//click btn Tool 散弹发射
	public void clickSanTool(){
		// Spread tool: armed through AddTools(3, -1) or an ad; it adds the six-ball volley of
		// shotSan to the next shot.
		if (Singleton<GameManager>.Instance.AddTools (3, -1)) {
			m_isSanBall = true;
			
			GameObject item = GameObject.Instantiate(ResourcesLoad.Load<GameObject>("Effect_Prefab/Prefab/Tips_San_Ani"));
			item.transform.SetParent(m_effBg);
			item.transform.localPosition = new Vector3(0,0,0);
			item.transform.localScale = new Vector3(1f,1f,1f);
			setBtnTp (false);
			ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc ("UseTools", "散弹免费"+m_gameMod);
			m_WeasponView.gameObject.SetActive(false);
			m_toolWeaspon1.gameObject.SetActive (false);
			m_toolWeaspon2.gameObject.SetActive (false);
			m_toolWeaspon3.gameObject.SetActive (true);
			m_toolWeaspon4.gameObject.SetActive (false);
		}else{
		ControlsBase<AdControl>.Instance.ShowRwAd("10",delegate() {
			m_isSanBall = true;
			
			GameObject item = GameObject.Instantiate(ResourcesLoad.Load<GameObject>("Effect_Prefab/Prefab/Tips_San_Ani"));
			item.transform.SetParent(m_effBg);
			item.transform.localPosition = new Vector3(0,0,0);
			item.transform.localScale = new Vector3(1f,1f,1f);
			setBtnTp (false);
			ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc ("UseTools", "散弹广告"+m_gameMod);
			m_WeasponView.gameObject.SetActive(false);
			m_toolWeaspon1.gameObject.SetActive (false);
			m_toolWeaspon2.gameObject.SetActive (false);
			m_toolWeaspon3.gameObject.SetActive (true);
			m_toolWeaspon4.gameObject.SetActive (false);
		}, delegate() {
		}, delegate() {
		});
		}
	}
	/// <summary>
	/// Ends unlimited fire and shows the gun for whichever one-shot tool is still armed, the bomb
	/// first and then the spread, or the default gun if neither is.
	/// </summary>
	private void ReEndStop(){
		m_isREndBalling = false;
		m_isREndBall = false;
		m_rEndImg.gameObject.SetActive (false);
		if(m_isBumpBall){
			m_WeasponView.gameObject.SetActive(false);
			m_toolWeaspon1.gameObject.SetActive (true);
			m_toolWeaspon2.gameObject.SetActive (false);
			m_toolWeaspon3.gameObject.SetActive (false);
			m_toolWeaspon4.gameObject.SetActive (false);
		}else if(m_isSanBall){
			m_WeasponView.gameObject.SetActive(false);
			m_toolWeaspon1.gameObject.SetActive (false);
			m_toolWeaspon2.gameObject.SetActive (false);
			m_toolWeaspon3.gameObject.SetActive (true);
		}else{
			m_WeasponView.gameObject.SetActive(true);
			m_toolWeaspon1.gameObject.SetActive (false);
			m_toolWeaspon2.gameObject.SetActive (false);
			m_toolWeaspon3.gameObject.SetActive (false);
			m_toolWeaspon4.gameObject.SetActive (false);
		}
	}
	//initbg
	private int m_showGunInd = -1;
	/// <summary>
	/// Rebuilds the gun only when the user's selected index has changed. The prefab is "weaspon"
	/// plus ind+10, so index 0 loads weaspon10. The muzzle-effect root is taken from the new gun,
	/// so the effects in clickShot attach to it.
	/// </summary>
	public void changeGun(){
		int ind = Singleton<GameManager>.Instance.m_UserInfo.m_selectGunInd;
		if (m_showGunInd == Singleton<GameManager>.Instance.m_UserInfo.m_selectGunInd) {
			return;
		}
		m_showGunInd = ind;
		removeAllChild(m_GunBg);
		m_WeasponView = null;
		GameObject item = null;
		if (ind < 9) {
			item = GameObject.Instantiate(ResourcesLoad.Load<GameObject>("Prefab/Weaspon/weaspon"+(ind+1+9)));
		} else {
			item = GameObject.Instantiate(ResourcesLoad.Load<GameObject>("Prefab/Weaspon/weaspon"+(ind+1+9)));
		}
		item.transform.SetParent(m_GunBg);
		item.transform.localPosition = new Vector3(0f,0f,0f);
		item.transform.localScale = new Vector3(1f,1f,1f);
		m_WeasponView = item.GetComponent<WeasponView> ();
		m_gunEfBg = m_WeasponView.m_effViewBg;
	}

	//dongh
	public void addScore(int tp){
		// Scores one hit. In mission mode it adds to the total and the combo, pulses the score
		// text and floats a score label. In challenge mode (rollEnd) it does the same and also
		// moves chest progress. Other modes leave the score unchanged.
		if (m_gameMod == GameModel.missGame) {
			m_scoreConVal += tp;
			m_scoreVal += tp;
			m_missscoreTxt.text = m_scoreVal +"";
			if(m_txtSeq!=null){
				m_txtSeq.Pause();
				m_missscoreTxt.transform.DOPause();
			}
			Sequence mySequence = DOTween.Sequence ();
			mySequence.Append (m_missscoreTxt.transform.DOScale(new Vector3(1.3f,1.3f,1.3f),0.1f));
			mySequence.Append (m_missscoreTxt.transform.DOScale(new Vector3(1f,1f,1f),0.1f));
			m_txtSeq = mySequence;

			GameObject item = GameObject.Instantiate(ResourcesLoad.Load<GameObject>("Effect/Prefab/scoreEff"));
			item.transform.SetParent(m_missscoreTxtBg);
			// The floating label lands at a random offset, x from -100 to 99 and y from 0 to 29.
			int suiVal = (int)(UnityEngine.Random.value*200f)-100;
			int sgVal = (int)(UnityEngine.Random.value*30f);
			item.transform.localPosition = new Vector3(suiVal,sgVal,0);
			item.transform.localScale = new Vector3(1f,1f,1f);
			item.GetComponent<ScoreTxtView>().showView(1);//1分
		} else if (m_gameMod == GameModel.rollEnd) {
			m_scoreConVal += tp;
			m_scoreVal += tp;
			if(m_txtSeq!=null){
				m_txtSeq.Pause();
				m_tzscoreTxt.transform.DOPause();
			}
			Sequence mySequence = DOTween.Sequence ();
			mySequence.Append (m_tzscoreTxt.transform.DOScale(new Vector3(1.3f,1.3f,1.3f),0.1f));
			mySequence.Append (m_tzscoreTxt.transform.DOScale(new Vector3(1f,1f,1f),0.1f));
			m_txtSeq = mySequence;

			// Tier targets: 0 is 200, 1 is 500, 2 is 1000 and 3 is 3000. A score of 350 at tier 1
			// reads "350/500" and fills 0.7 of the bar.
			if(m_rwGetInd==0){
				m_tzscoreTxt.text = m_scoreVal+"/200";
			}else if (m_rwGetInd == 1) {
				m_tzscoreTxt.text = m_scoreVal+"/500";
			}else if (m_rwGetInd == 2) {
				m_tzscoreTxt.text = m_scoreVal+"/1000";
			}else if (m_rwGetInd == 3) {
				m_tzscoreTxt.text = m_scoreVal+"/3000";
			}
			GameObject item = GameObject.Instantiate(ResourcesLoad.Load<GameObject>("Effect/Prefab/scoreEff"));
			item.transform.SetParent(m_tzscoreTxtBg);
			int suiVal = (int)(UnityEngine.Random.value*200f)-100;
			int sgVal = (int)(UnityEngine.Random.value*30f);
			item.transform.localPosition = new Vector3(suiVal,sgVal,0);
			item.transform.localScale = new Vector3(1f,1f,1f);
			item.GetComponent<ScoreTxtView>().showView(1);//1分

			// When the score reaches the tier's target, the chest button unlocks and starts
			// shaking; the interactable check keeps later hits from restarting the shake.
			if(m_rwGetInd==0){
				m_rwSlider.value = m_scoreVal/200f;
				if(m_scoreVal >= 200 && !m_rwBoxObj.gameObject.GetComponent<Button>().interactable){
					m_rwBoxObj.gameObject.GetComponent<Button>().interactable = true;
					m_rwBoxObj.gameObject.GetComponent<ShakeAnimation>().startEf();
				}
			}else if (m_rwGetInd == 1) {
				m_rwSlider.value = m_scoreVal/500f;
				if(m_scoreVal >= 500 && !m_rwBoxObj.gameObject.GetComponent<Button>().interactable){
					m_rwBoxObj.gameObject.GetComponent<Button>().interactable = true;
					m_rwBoxObj.gameObject.GetComponent<ShakeAnimation>().startEf();
				}
			}else if (m_rwGetInd == 2) {
				m_rwSlider.value = m_scoreVal/1000f;
				if(m_scoreVal >= 1000 && !m_rwBoxObj.gameObject.GetComponent<Button>().interactable){
					m_rwBoxObj.gameObject.GetComponent<Button>().interactable = true;
					m_rwBoxObj.gameObject.GetComponent<ShakeAnimation>().startEf();
				}
			}else if (m_rwGetInd == 3) {
				m_rwSlider.value = m_scoreVal/3000f;
				if(m_scoreVal >= 3000 && !m_rwBoxObj.gameObject.GetComponent<Button>().interactable){
					m_rwBoxObj.gameObject.GetComponent<Button>().interactable = true;
					m_rwBoxObj.gameObject.GetComponent<ShakeAnimation>().startEf();
				}
			}
		} else {
			//wmod
		}
	}
	/// <summary>
	/// Pays tp bonus points at once. It works like addScore but leaves the combo counters
	/// untouched, always uses the combo label and slides the chest bar over 0.5 s.
	/// </summary>
	public void addConScore(int tp){
		if (m_gameMod == GameModel.missGame) {
			m_scoreVal += tp;
			m_missscoreTxt.text = m_scoreVal +"";
			if(m_txtSeq!=null){
				m_txtSeq.Pause();
				m_missscoreTxt.transform.DOPause();
			}
			Sequence mySequence = DOTween.Sequence ();
			mySequence.Append (m_missscoreTxt.transform.DOScale(new Vector3(1.3f,1.3f,1.3f),0.1f));
			mySequence.Append (m_missscoreTxt.transform.DOScale(new Vector3(1f,1f,1f),0.1f));
			m_txtSeq = mySequence;
			
			GameObject item = GameObject.Instantiate(ResourcesLoad.Load<GameObject>("Effect/Prefab/scoreConEff"));
			item.transform.SetParent(m_missscoreTxtBg);
			// The combo label sits centred, at y from -100 to -71, under the score text.
			int suiVal = 0;
			int sgVal = (int)(UnityEngine.Random.value*30f)-100;
			item.transform.localPosition = new Vector3(suiVal,sgVal,0);
			item.transform.localScale = new Vector3(1f,1f,1f);
			item.GetComponent<ScoreTxtView>().showView(tp);
		} else if (m_gameMod == GameModel.rollEnd) {
			m_scoreVal += tp;
			if(m_txtSeq!=null){
				m_txtSeq.Pause();
				m_tzscoreTxt.transform.DOPause();
			}
			Sequence mySequence = DOTween.Sequence ();
			mySequence.Append (m_tzscoreTxt.transform.DOScale(new Vector3(1.3f,1.3f,1.3f),0.1f));
			mySequence.Append (m_tzscoreTxt.transform.DOScale(new Vector3(1f,1f,1f),0.1f));
			m_txtSeq = mySequence;

			if(m_rwGetInd==0){
				m_tzscoreTxt.text = m_scoreVal+"/200";
			}else if (m_rwGetInd == 1) {
				m_tzscoreTxt.text = m_scoreVal+"/500";
			}else if (m_rwGetInd == 2) {
				m_tzscoreTxt.text = m_scoreVal+"/1000";
			}else if (m_rwGetInd == 3) {
				m_tzscoreTxt.text = m_scoreVal+"/3000";
			}
			GameObject item = GameObject.Instantiate(ResourcesLoad.Load<GameObject>("Effect/Prefab/scoreConEff"));
			item.transform.SetParent(m_tzscoreTxtBg);
			int suiVal = 0;
			int sgVal = (int)(UnityEngine.Random.value*30f)-100;
			item.transform.localPosition = new Vector3(suiVal,sgVal,0);
			item.transform.localScale = new Vector3(1f,1f,1f);
			item.GetComponent<ScoreTxtView>().showView(tp);
			
			if(m_rwGetInd==0){
				m_rwSlider.DOValue(m_scoreVal/200f,0.5f);
				if(m_scoreVal >= 200 && !m_rwBoxObj.gameObject.GetComponent<Button>().interactable){
					m_rwBoxObj.gameObject.GetComponent<Button>().interactable = true;
					m_rwBoxObj.gameObject.GetComponent<ShakeAnimation>().startEf();
				}
			}else if (m_rwGetInd == 1) {
				m_rwSlider.DOValue(m_scoreVal/500f,0.5f);
				if(m_scoreVal >= 500 && !m_rwBoxObj.gameObject.GetComponent<Button>().interactable){
					m_rwBoxObj.gameObject.GetComponent<Button>().interactable = true;
					m_rwBoxObj.gameObject.GetComponent<ShakeAnimation>().startEf();
				}
			}else if (m_rwGetInd == 2) {
				m_rwSlider.DOValue(m_scoreVal/1000f,0.5f);
				if(m_scoreVal >= 1000 && !m_rwBoxObj.gameObject.GetComponent<Button>().interactable){
					m_rwBoxObj.gameObject.GetComponent<Button>().interactable = true;
					m_rwBoxObj.gameObject.GetComponent<ShakeAnimation>().startEf();
				}
			}else if (m_rwGetInd == 3) {
				m_rwSlider.DOValue(m_scoreVal/3000f,0.5f);
				if(m_scoreVal >= 3000 && !m_rwBoxObj.gameObject.GetComponent<Button>().interactable){
					m_rwBoxObj.gameObject.GetComponent<Button>().interactable = true;
					m_rwBoxObj.gameObject.GetComponent<ShakeAnimation>().startEf();
				}
			}
			
		} else {
			//wmod
		}
	}
	//宝箱
	public void clickBunds(){
		// Opens the reward for the tier just reached, advances the tier and locks the button. The
		// new target is checked at once, so a score already past it re-arms the chest: opening
		// tier 0 at 620 points shows "620/500" with the chest unlocked. The sprites then change
		// for the new tier.
		m_BundsView.showView (m_rwGetInd);
		m_rwGetInd ++;
		//进度条继续
		m_rwBoxObj.gameObject.GetComponent<Button>().interactable = false;
		m_rwBoxObj.gameObject.GetComponent<ShakeAnimation> ().stopEf ();

		if(m_rwGetInd==0){
			m_rwSlider.value = m_scoreVal/200f;
			if(m_scoreVal >= 200 && !m_rwBoxObj.gameObject.GetComponent<Button>().interactable){
				m_rwBoxObj.gameObject.GetComponent<Button>().interactable = true;
				m_rwBoxObj.gameObject.GetComponent<ShakeAnimation>().startEf();
			}
		}else if (m_rwGetInd == 1) {
			m_rwSlider.value = m_scoreVal/500f;
			if(m_scoreVal >= 500 && !m_rwBoxObj.gameObject.GetComponent<Button>().interactable){
				m_rwBoxObj.gameObject.GetComponent<Button>().interactable = true;
				m_rwBoxObj.gameObject.GetComponent<ShakeAnimation>().startEf();
			}
			m_rwBoxObj.gameObject.GetComponent<Image> ().sprite = ResourcesLoad.Load<Sprite> ("Texture/Ui/09game_bunds/ss_xz2");
			m_rwSliderBg.sprite = ResourcesLoad.Load<Sprite> ("Texture/Ui/09game_bunds/ss_progressbar");
			m_rwSliderFg.sprite = ResourcesLoad.Load<Sprite> ("Texture/Ui/09game_bunds/ss_progressbar2");
		}else if (m_rwGetInd == 2) {
			m_rwSlider.value = m_scoreVal/1000f;
			if(m_scoreVal >= 1000 && !m_rwBoxObj.gameObject.GetComponent<Button>().interactable){
				m_rwBoxObj.gameObject.GetComponent<Button>().interactable = true;
				m_rwBoxObj.gameObject.GetComponent<ShakeAnimation>().startEf();
			}
			m_rwBoxObj.gameObject.GetComponent<Image> ().sprite = ResourcesLoad.Load<Sprite> ("Texture/Ui/09game_bunds/ss_xz3");
			m_rwSliderBg.sprite = ResourcesLoad.Load<Sprite> ("Texture/Ui/09game_bunds/ss_progressbar3");
			m_rwSliderFg.sprite = ResourcesLoad.Load<Sprite> ("Texture/Ui/09game_bunds/ss_progressbar03");
		}else if (m_rwGetInd == 3) {
			m_rwSlider.value = m_scoreVal/3000f;
			if(m_scoreVal >= 3000 && !m_rwBoxObj.gameObject.GetComponent<Button>().interactable){
				m_rwBoxObj.gameObject.GetComponent<Button>().interactable = true;
				m_rwBoxObj.gameObject.GetComponent<ShakeAnimation>().startEf();
			}
			m_rwBoxObj.gameObject.GetComponent<Image> ().sprite = ResourcesLoad.Load<Sprite> ("Texture/Ui/09game_bunds/ss_xz3");
			m_rwSliderBg.sprite = ResourcesLoad.Load<Sprite> ("Texture/Ui/09game_bunds/ss_progressbar3");
			m_rwSliderFg.sprite = ResourcesLoad.Load<Sprite> ("Texture/Ui/09game_bunds/ss_progressbar03");
		} 
		//show value
		if(m_rwGetInd==0){
			// After tier 3 is opened the tier becomes 4, no branch matches, and the bar and text
			// keep their last values.
			m_tzscoreTxt.text = m_scoreVal+"/200";
		}else if (m_rwGetInd == 1) {
			m_tzscoreTxt.text = m_scoreVal+"/500";
		}else if (m_rwGetInd == 2) {
			m_tzscoreTxt.text = m_scoreVal+"/1000";
		}else if (m_rwGetInd == 3) {
			m_tzscoreTxt.text = m_scoreVal+"/3000";
		}
	}
	/// <summary>
	/// Touch start: records the point and the current yaw, and pauses any camera-root tween so the
	/// drag starts from the angle on screen.
	/// </summary>
	public void onTouchEnter(){
		m_touchSPos = Input.mousePosition;
		m_isMove = false;
		m_rotaVal = m_cameraBg.transform.localRotation.eulerAngles.y;//start转动值
		m_cameraBg.transform.DOPause ();
	}
	public void onTouchMove(){
		Vector3 suPos = Input.mousePosition-m_touchSPos;
		// A touch counts as a drag only after it moves more than 20 pixels sideways; once past
		// that, m_isMove stays true until the next touch starts.
		if (!m_isMove && suPos.x*suPos.x<=20*20) {
			return;
		}
		m_isMove = true;
		// Every 720 pixels of drag turn the camera a full circle, so 180 px to the right adds 90
		// degrees to the start yaw.
		float addVal = suPos.x/720*360;
		m_cameraBg.transform.localRotation = Quaternion.Euler(0f,m_rotaVal+addVal,0f);//整坐标位置
	}
	/// <summary>
	/// A touch that never became a drag fires a shot when it ends.
	/// </summary>
	public void onTouchClick(){
		if (m_isMove) {
			return;
		}
		clickShot ();
	
	}
	public void onTouchExit(){
		
	}
	//--------------------------------------------------------------------------win|fail
}
