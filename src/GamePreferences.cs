/*
 * Lazily created singleton that caches player settings, currency, score and flags read from
 * PlayerPrefs. Init runs once per instance behind a flag, so the getters call it freely. Setters
 * and SaveMoney update the cached field and write PlayerPrefs at once; SaveMoney also notifies the
 * coin or gold listeners. Destroy drops the instance and its listeners, so the next Instance
 * access reads PlayerPrefs again into a fresh object.
 */
using UnityEngine;
using System;

public class GamePreferences   
{ 
 
	private static GamePreferences _instance; 
	/// <summary>
	/// One day in DateTime ticks of 100 ns: 86,400 seconds times 10,000,000.
	/// </summary>
	public const long DAY = 24L * 60 * 60 * 10000000;
	
	public delegate void AddMoneyDelegate(int count, bool animate);
	public event AddMoneyDelegate coinAddListener;
	public event AddMoneyDelegate goldAddListener;
 
	private int userCoin;
	private int userGold;
	private long onSaleTime;
	private bool initiliazed = false;
	private bool isFirstOpen = false;
	private bool isMoreGameClicked = false;
	private int _score;
	private int bottleIndex;
	private bool _isSoundOn = true;
	private bool _isMusicOn = true;
	private bool _isNotificationOn = true;

	public static GamePreferences Instance{
		get{
			if(_instance == null)
			{
				_instance = new GamePreferences();
				_instance.Init();
			}
			return _instance; 
		}
	}
	
	
	public static void Destroy()
	{
		try
		{
			if(_instance != null)
			{
				_instance.coinAddListener = null;
				_instance.goldAddListener = null;
				_instance = null;
			}
		}
		catch(System.Exception ex)
		{
			LogUtils.w(ex);
		}
	}
	
	
	private void Init()
	{
		if(initiliazed)
			return;
		initiliazed = true;
		isFirstOpen = PlayerPrefs.GetInt("firstOpen", 1)==1;
		if(isFirstOpen)
		{
			// On first launch the sale deadline is set two days ahead and the first-open flag is
			// cleared, so later launches take the else branch.
			onSaleTime = DateTime.Now.Ticks + DAY*2; 
			PlayerPrefs.SetString("timeOnSale", onSaleTime.ToString());
			PlayerPrefs.SetInt("firstOpen",0);
		}
		else
		{
			try{
				// If the stored value fails to parse, the catch resets the deadline to two days
				// from now and stores it again.
				onSaleTime = Int64.Parse(PlayerPrefs.GetString("timeOnSale"));
			}
			catch(Exception ex)
			{ 
				Debug.Log(ex.Message);
				onSaleTime = DateTime.Now.Ticks + DAY*2;
				PlayerPrefs.SetString("timeOnSale", onSaleTime.ToString());
			}
		}
 		// When nothing has been saved yet, coins start at 20 and gold at 0.
 		userCoin = PlayerPrefs.GetInt("UserCoin", 20);
		userGold = PlayerPrefs.GetInt("UserGold", 0);
		_score = PlayerPrefs.GetInt("Score", 0);
		bottleIndex = PlayerPrefs.GetInt("BottleIndex", 0);
		_isSoundOn = PlayerPrefs.GetInt("IsSoundOn", 1)==1;
		_isMusicOn = PlayerPrefs.GetInt("IsMusicOn", 1)==1;
		_isNotificationOn = PlayerPrefs.GetInt("IsNotificationOn", 1)==1;
		isMoreGameClicked = PlayerPrefs.GetInt("IsMoreGameClicked", 0)==1;
	}
	
	
	/// <summary>
	/// Saves the money.
	/// </summary>
	/// <param name='type'>
	/// 0:coin; 1:gold. 
	/// </param>
	/// <param name='count'>
	/// Count.
	/// </param>
	public void  SaveMoney(int type , int count)
	{
		if(!initiliazed)
				Init(); 
		// Any type other than Var.BUY_TYPE_COIN counts as gold. Listeners receive the new total,
		// not the added amount, with animate set to true; a negative count subtracts.
		if(type == Var.BUY_TYPE_COIN)
		{
			userCoin += count;
			if(coinAddListener != null)
				coinAddListener(userCoin, true);
			PlayerPrefs.SetInt("UserCoin", userCoin);
		}
		else
		{
			userGold += count;
			if(goldAddListener != null)
				goldAddListener(userGold, true);
			PlayerPrefs.SetInt("UserGold", userGold);
		}
	}
	
	
	
	/**
     * returns true if bottleIndex is set to 1
     */
	public bool GetBottleUnlocked(int bottleIndex)
	{
		Init();
		// Keys are "Bottle" followed by the index, e.g. "Bottle3", and a key that was never set
		// reads as locked.
		return PlayerPrefs.GetInt("Bottle" + bottleIndex, 0)==1;
	}
	
	
	
	/**
     * set bottleIndex to 1
     */
	public void SetBottleUnlocked(int bottleIndex)
	{
		Init();
		PlayerPrefs.SetInt("Bottle" + bottleIndex, 1);
	}
	
	
	/// <summary>
	/// Gets the money.
	/// </summary>
	/// <returns>
	/// The money.
	/// </returns>
	/// 
	///  type  0:coin; 1:gold
	public int GetMoney(int type)
	{
		if(!initiliazed)
			Init();
		
		return type == Var.BUY_TYPE_COIN ? userCoin:userGold;
	}
	
	
	public bool IsGameRated()
	{
		Init();
		return PlayerPrefs.GetInt("rated", 0)==1;
	}
	
	
	public void SetGameRated()
	{
		Init();
		PlayerPrefs.SetInt("rated", 1);
	}
	
	
	public bool IsFirstOpen{
		get {
			Init();
			return isFirstOpen;
		}
		set{
			// Unlike the other setters, this one changes only the cached value and writes nothing
			// to PlayerPrefs.
			isFirstOpen = value;
		}
	}

	public bool IsMoreGameClicked{
		get {
			Init();
			return isMoreGameClicked;
		}
		set{
			isMoreGameClicked = value;
			PlayerPrefs.SetInt("IsMoreGameClicked", value?1:0);
		}
	}
	
	public bool IsSoundOn{
		get {
			Init();
			return _isSoundOn;
		}
		set{
			_isSoundOn = value;
			PlayerPrefs.SetInt("IsSoundOn", value?1:0);
		}
	}
	
	public bool IsMusicOn{
		get {
			Init();
			return _isMusicOn;
		}
		set{
			_isMusicOn = value;
			PlayerPrefs.SetInt("IsMusicOn", value?1:0);
		}
	}
	
	public bool IsNotificationOn{
		get {
			Init();
			return _isNotificationOn;
		}
		set{
			_isNotificationOn = value;
			PlayerPrefs.SetInt("IsNotificationOn", value?1:0);
		}
	}

	public int Score{
		get {
			Init();
			return _score;
		}
		set{
			_score = value;
			PlayerPrefs.SetInt("Score", _score);
		}
	}
	
	public int BottleIndex{
		get {
			Init();
			return bottleIndex;
		}
		set{
			bottleIndex = value;
			PlayerPrefs.SetInt("BottleIndex", bottleIndex);
		}
	}
}
