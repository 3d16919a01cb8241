/*
 * Runs the merchant screen as one scene object that owns five sub-screen managers (buy, sell,
 * packs, open pack, bid) and a shared static list of opened pack cards. Only one manager is active
 * at a time: SwitchScene stops all the others, creates the chosen one on first use and starts it,
 * and the GUI, mouse, swipe and Update callbacks forward to the manager that matches the current
 * state. OnGUI draws the frame, the bottom tab bar and currency readout, then the active manager,
 * and finally an optional modal for buying crystals. Init runs once, through the Instance getter
 * or Awake, and fills the open-pack lists before Start selects the pack screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Merchant : MonoBehaviour {
	
	public Texture2D frameTexture;
	
	/// <summary>
	/// Cached singleton, filled lazily by the Instance getter from the scene object named
	/// "Merchant".
	/// </summary>
	private static Merchant _instance;
	
	/// <summary>
	/// Guards Init so that reaching it from both the Instance getter and Awake seeds the card lists
	/// only once.
	/// </summary>
	private bool initialized = false;
	
	/// <summary>
	/// Each manager stays null until SwitchScene first enters its state, then is kept and reused on
	/// later switches.
	/// </summary>
	private BuyManager buyManager;
	private SellManager sellManager;
	private PackManager packManager;
	private OpenPackManager openPackManager;
	private BidManager bidManager;
	
	/// <summary>
	/// Selects which manager receives GUI, input and update callbacks, and which tab button is
	/// disabled.
	/// </summary>
	private MERCHANT_STATE state;
	
	public Texture2D goldTexture;
	public Texture2D shadowCrystalTexture;
	public Texture2D buyCrystalsTexture;
	
	/// <summary>
	/// Card ids for the pack being opened, shuffled. Index i of openPackViewed belongs to card i,
	/// so both lists are always cleared and filled together and keep the same length.
	/// </summary>
	public static List<int> openPackCards = new List<int>();
	public static List<bool> openPackViewed = new List<bool>();
	
	/// <summary>
	/// Static, so the crystal modal stays open or closed across Merchant instances. It is set by
	/// the bottom-left hidden button and cleared by CANCEL.
	/// </summary>
	public static bool showingBuyCrystals = false;
	
	/// <summary>
	/// Finds the scene object and runs Init on first access. Every static helper here, SwitchScene
	/// included, reaches the merchant through this getter.
	/// </summary>
	public static Merchant Instance {
		get {
			if( _instance == null ) {
				GameObject go = GameObject.Find( "Merchant" );
				if( go == null ) {
					Debug.LogError( "Merchant object not found!" );
				}
				_instance = go.GetComponent<Merchant>();
				_instance.Init();
			}
			return _instance;
		}
	}
	
	public void Awake()
	{
		//Make sure we are initialized
		Instance.Init();
	}
	
	/// <summary>
	/// Builds a shuffled copy by repeatedly moving a random element from the input to the output.
	/// It consumes the input, which is empty on return. Random.Range with ints excludes the max, so
	/// the index is always valid. Example: [1,2,3] with picks 1, 0, 0 gives [2,1,3].
	/// </summary>
	public static List<E> RandomizeList<E>( List <E> inputList )
	{
		List<E> outputList = new List<E>();
		int randIndex = 0;
		
		while( inputList.Count > 0 ) {
			randIndex = Random.Range( 0, inputList.Count );
			
			outputList.Add( inputList[randIndex] );
			inputList.RemoveAt( randIndex );
		}
		return outputList;
	}
	
	/// <summary>
	/// Entries that are not integers are skipped, so "3,x,5" yields two cards and two false flags,
	/// and an empty string yields empty lists. Only the card list is shuffled, which is fine
	/// because every viewed flag starts false.
	/// </summary>
	public static void SetOpenPackCards( string cards )
	{
		openPackCards.Clear();
		openPackViewed.Clear();
		
		string[] str_cards = cards.Split( new char[] { ',' } );
		int cardIndex = 0;
		for( int i = 0; i < str_cards.Length; i++ ) 
		{
			if( int.TryParse( str_cards[i], out cardIndex )){
				openPackCards.Add( cardIndex );
				openPackViewed.Add( false );
			}
		}
		// Replaces openPackCards with a new list object, so any reference to the old list now sees
		// it emptied by RandomizeList.
		openPackCards = RandomizeList<int>( openPackCards );
	}
	
	private void Init()
	{
		if( initialized ) {
			return;
		}
		initialized = true;
		
		Debug.Log( "Merchant Init()" );
		
		// Seeds the open-pack lists with a fixed comma-separated set of 19 ids.
		SetOpenPackCards( "45,64,66,71,73,82,83,90,99,113,21,49,78,40,1,5,6,7,8" );
	}
	
	/// <summary>
	/// Runs as a coroutine. The playlist is reset to two songs and the pack screen is selected in
	/// the first frame. The header is hidden only after yielding one frame, and then this object is
	/// registered as the current screen manager.
	/// </summary>
	public IEnumerator Start()
	{
		AudioManager am = AudioManager.Instance; 
		am.ClearPlayList();
		am.AddSongToPlayList("Menu2");
		am.AddSongToPlayList("MenuTheme");
		am.Play();
		
		HeaderMenu header = HeaderMenu.Instance;
		
		SwitchScene( MERCHANT_STATE.BOOST );
		
		yield return 0;
		
		header.HideHeader();
		
		GameManager.screenManagerObject = gameObject;
	}
	
	/// <summary>
	/// g is an integer layout scale, and every offset below is a base-layout value multiplied by
	/// it. Draw order matters: frame, tab bar, active manager, then the modal at depth -1 so it
	/// sits in front.
	/// </summary>
	public void OnGUI()
	{
		int g = GameManager.GetGUIScale();
		GUISkin skin = GameManager.GetGUISkin();
		
		GUI.depth = 1;
		GUI.DrawTexture( new Rect(0, 0, Screen.width, Screen.height), frameTexture );
		DrawButtons();
		
		switch( state )
		{
		case MERCHANT_STATE.BUY:
			buyManager.OnGUI();
			break;
		case MERCHANT_STATE.SELL:
			sellManager.OnGUI();
			break;
		case MERCHANT_STATE.BOOST:
			packManager.OnGUI();
			break;
		case MERCHANT_STATE.OPEN:
			openPackManager.OnGUI();
			break;
		case MERCHANT_STATE.BID:
			bidManager.OnGUI();
			break;
		}
		
		if( showingBuyCrystals ) {
			GUI.depth = -1;
			
			Rect r = new Rect();
			// Centers the 480x320 modal. With Screen.width 960 and g 1, x = (960 - 480) / 2 = 240.
			r.width = 480 * g;
			r.height = 320 * g;
			r.x = (Screen.width - r.width) / 2;
			r.y = (Screen.height - r.height) / 2;
				
			float boxY = r.y;
			float boxX = r.x;
				
			GUI.DrawTexture( r, buyCrystalsTexture );
				
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			r.y = boxY + 37 * g;
			r.height = 16 * g;
			GUI.contentColor = new Color( 222.0f/255.0f, 222.0f/255.0f, 133.0f/255.0f );
			GUI.Label( r, "Buy Shadow Crystals" ); 
			GUI.contentColor = Color.white;
				
			//crystal amt	
			r.x = boxX + 65 * g;
			r.y = boxY + 97 * g;
			r.width = 61 * g;
			r.height = 18 * g;
			GUI.Label( r, "Crystals" );
			r.y = boxY + 118 * g;
			GUI.Label( r, "200" );
			r.y += 45 * g;				
			GUI.Label( r, "500" );
			r.y += 45 * g;
			GUI.Label( r, "1000" );
			r.y += 45 * g;
			GUI.Label( r, "2000" );
				
			//bonus amt
			r.x = boxX + 155 * g;
			r.y = boxY + 97 * g;
			r.width = 49 * g;
			r.height = 18 * g;
			GUI.Label( r, "Bonus" );
			GUI.contentColor = new Color( 1.0f, 200.0f/255.0f, 7.0f/255.0f );
			r.y = boxY + 118 * g;
			GUI.Label( r, "20" );
			r.y += 45 * g;				
			GUI.Label( r, "100" );
			r.y += 45 * g;
			GUI.Label( r, "300" );
			r.y += 45 * g;
			GUI.Label( r, "700" );
			GUI.contentColor = Color.white;
				
			//total amt
			r.x = boxX + 237 * g;
			r.y = boxY + 97 * g;
			r.width = 50 * g;
			r.height = 18 * g;
			GUI.Label( r, "Total" );
			GUI.contentColor = new Color( 23.0f/255.0f, 132.0f/255.0f, 240.0f/255.0f );
			r.y = boxY + 118 * g;
			GUI.Label( r, "220" );
			r.y += 45 * g;				
			GUI.Label( r, "600" );
			r.y += 45 * g;
			GUI.Label( r, "1300" );
			r.y += 45 * g;
			GUI.Label( r, "2700" );
			GUI.contentColor = Color.white;
				
			GUI.skin.label.alignment = TextAnchor.MiddleLeft;
				
			//buy buttons
			r.x = boxX + 324 * g;
			r.y = boxY + 106 * g;
			r.width = 125 * g;
			r.height = 41 * g;
			GameManager.buttons.Add( r );
			if( GUI.Button( r, "" + StoreKitManager.products[0].currencySymbol + StoreKitManager.products[0].price, "button_box" ) ) {
				// On iPhone a server message is shown before the purchase request. On Android the
				// request is sent directly. Any other platform opens the web store for the
				// player's login. All four buttons follow this same pattern, each with its own
				// product id.
				if( Application.platform == RuntimePlatform.IPhonePlayer ) {	
					HeaderMenu.DisplayServerMessage(true);	
					StoreKitBinding.purchaseProduct( "com.valnotec.shadowera.two", 1 );
				}else if( Application.platform == RuntimePlatform.Android ) { 
					IABAndroid.purchaseProduct( "com.valnotec.shadowera.two" );
				}else{
					Application.OpenURL( "http://game.crystalstore.example/buycrystals.php?login=" + GameManager.Instance.login );
				}
			}
			r.y += 45 * g;
			GameManager.buttons.Add( r );
			if( GUI.Button( r, "" + StoreKitManager.products[1].currencySymbol + StoreKitManager.products[1].price, "button_box" ) ) {
				if( Application.platform == RuntimePlatform.IPhonePlayer ) {	
					HeaderMenu.DisplayServerMessage(true);				
					StoreKitBinding.purchaseProduct( "com.valnotec.shadowera.five", 1 );
				}else if( Application.platform == RuntimePlatform.Android ) { 
					IABAndroid.purchaseProduct( "com.valnotec.shadowera.five" );
				}else{
					Application.OpenURL( "http://game.crystalstore.example/buycrystals.php?login=" + GameManager.Instance.login );
				}
			}
			r.y += 44 * g;
			GameManager.buttons.Add( r );
			if( GUI.Button( r, "" + StoreKitManager.products[2].currencySymbol + StoreKitManager.products[2].price, "button_box" ) ) {
				if( Application.platform == RuntimePlatform.IPhonePlayer ) {	
					HeaderMenu.DisplayServerMessage(true);	
					StoreKitBinding.purchaseProduct( "com.valnotec.shadowera.ten", 1 );
				}else if( Application.platform == RuntimePlatform.Android ) { 
					IABAndroid.purchaseProduct( "com.valnotec.shadowera.ten" );
				}else{
					Application.OpenURL( "http://game.crystalstore.example/buycrystals.php?login=" + GameManager.Instance.login );
				}
			}
			r.y += 44 * g;
			GameManager.buttons.Add( r );
			if( GUI.Button( r, "" + StoreKitManager.products[3].currencySymbol + StoreKitManager.products[3].price, "button_box" ) ) {
				if( Application.platform == RuntimePlatform.IPhonePlayer ) {	
					HeaderMenu.DisplayServerMessage(true);	
					StoreKitBinding.purchaseProduct( "com.valnotec.shadowera.twenty", 1 );
				}else if( Application.platform == RuntimePlatform.Android ) { 
					IABAndroid.purchaseProduct( "com.valnotec.shadowera.twenty" );
				}else{
					Application.OpenURL( "http://game.crystalstore.example/buycrystals.php?login=" + GameManager.Instance.login );
				}
			}
				
			// Two 160-wide buttons 20 apart span 340 of a centered 350 strip. The second is placed
			// at x + 180.
			r.height = 46 * g;
			r.width = 160 * g;
			r.y = boxY + 280 * g;
			r.x = (Screen.width - (350 * g)) / 2;
			GameManager.buttons.Add( r );
			if( GUI.Button( r, "EARN CRYSTALS" ) ) {
				if( Application.platform == RuntimePlatform.IPhonePlayer ) {	
						
				}else if( Application.platform == RuntimePlatform.Android ) { 
					// int.Parse throws a FormatException if playerId is not a whole number.
					int uuid = int.Parse( GameManager.Instance.playerId );
					Debug.Log( "Showing Offers for uid " + uuid );
				}else{
					Application.OpenURL( "http://game.crystalstore.example/buycrystals.php?login=" + GameManager.Instance.login );
				}
			}
			r.x += 180 * g;
			GameManager.buttons.Add( r );
			if( GUI.Button( r, "CANCEL" ) ) {
				// Closes the modal and clears the server message that a purchase request may have
				// shown.
				HeaderMenu.DisplayServerMessage( false );
				showingBuyCrystals = false;
			}			
			GUI.depth = 1;
		}
	}
	
	/// <summary>
	/// Each input handler below forwards to the manager for the current state. That manager exists
	/// once SwitchScene has entered the state, because SwitchScene creates it on demand.
	/// </summary>
	public void OnMouseDown( GameObject obj )
	{
		switch( state )
		{
		case MERCHANT_STATE.BUY:
			buyManager.OnMouseDown( obj );
			break;
		case MERCHANT_STATE.SELL:
			sellManager.OnMouseDown( obj );
			break;
		case MERCHANT_STATE.BOOST:
			packManager.OnMouseDown( obj );
			break;
		case MERCHANT_STATE.OPEN:
			openPackManager.OnMouseDown( obj );
			break;
		case MERCHANT_STATE.BID:
			bidManager.OnMouseDown( obj );
			break;
		}
	}
	
	public void OnMouseEnter( GameObject obj )
	{
		switch( state )
		{
		case MERCHANT_STATE.BUY:
			buyManager.OnMouseEnter( obj );
			break;
		case MERCHANT_STATE.SELL:
			sellManager.OnMouseEnter( obj );
			break;
		case MERCHANT_STATE.BOOST:
			packManager.OnMouseEnter( obj );
			break;
		case MERCHANT_STATE.OPEN:
			openPackManager.OnMouseEnter( obj );
			break;
		case MERCHANT_STATE.BID:
			bidManager.OnMouseEnter( obj );
			break;
		}
	}
	
	public void OnMouseOver( GameObject obj )
	{
		switch( state )
		{
		case MERCHANT_STATE.BUY:
			buyManager.OnMouseOver( obj );
			break;
		case MERCHANT_STATE.SELL:
			sellManager.OnMouseOver( obj );
			break;
		case MERCHANT_STATE.BOOST:
			packManager.OnMouseOver( obj );
			break;
		case MERCHANT_STATE.OPEN:
			openPackManager.OnMouseOver( obj );
			break;
		case MERCHANT_STATE.BID:
			bidManager.OnMouseOver( obj );
			break;
		}
	}
	
	public void OnMouseDrag( GameObject obj )
	{
		switch( state )
		{
		case MERCHANT_STATE.BUY:
			buyManager.OnMouseDrag( obj );
			break;
		case MERCHANT_STATE.SELL:
			sellManager.OnMouseDrag( obj );
			break;
		case MERCHANT_STATE.BOOST:
			packManager.OnMouseDrag( obj );
			break;
		case MERCHANT_STATE.OPEN:
			openPackManager.OnMouseDrag( obj );
			break;
		case MERCHANT_STATE.BID:
			bidManager.OnMouseDrag( obj );
			break;
		}
	}
	
	public void OnMouseUp( GameObject obj )
	{
		switch( state )
		{
		case MERCHANT_STATE.BUY:
			buyManager.OnMouseUp( obj );
			break;
		case MERCHANT_STATE.SELL:
			sellManager.OnMouseUp( obj );
			break;
		case MERCHANT_STATE.BOOST:
			packManager.OnMouseUp( obj );
			break;
		case MERCHANT_STATE.OPEN:
			openPackManager.OnMouseUp( obj );
			break;
		case MERCHANT_STATE.BID:
			bidManager.OnMouseUp( obj );
			break;
		}
	}
	
	public void OnSwipeLeft( float y )
	{
		switch( state )
		{
		case MERCHANT_STATE.BUY:
			buyManager.OnSwipeLeft( y );
			break;
		case MERCHANT_STATE.SELL:
			sellManager.OnSwipeLeft( y );
			break;
		case MERCHANT_STATE.BOOST:
			packManager.OnSwipeLeft( y );
			break;
		case MERCHANT_STATE.OPEN:
			openPackManager.OnSwipeLeft( y );
			break;
		case MERCHANT_STATE.BID:
			bidManager.OnSwipeLeft( y );
			break;
		}
	}
	
	public void OnSwipeRight( float y )
	{
		switch( state )
		{
		case MERCHANT_STATE.BUY:
			buyManager.OnSwipeRight( y );
			break;
		case MERCHANT_STATE.SELL:
			sellManager.OnSwipeRight( y );
			break;
		case MERCHANT_STATE.BOOST:
			packManager.OnSwipeRight( y );
			break;
		case MERCHANT_STATE.OPEN:
			openPackManager.OnSwipeRight( y );
			break;
		case MERCHANT_STATE.BID:
			bidManager.OnSwipeRight( y );
			break;
		}
	}
	
	/// <summary>
	/// Only the open-pack manager gets per-frame updates, and only while its state is active.
	/// </summary>
	public void Update(){
		if( state == MERCHANT_STATE.OPEN )
		{
			openPackManager.Update();
		}
	}
	
	public void OnOK ()
	{
				
	}

	/// <summary>
	/// In the OPEN state a single DONE button replaces the tabs and returns to packs. Otherwise the
	/// four tabs are drawn only while the crystal modal is hidden.
	/// </summary>
	public void DrawButtons()
	{
		GUIStyle myStyle = new GUIStyle();
		myStyle.stretchHeight = true;
		myStyle.stretchWidth = true;
		int g = GameManager.GetGUIScale();
		GUISkin skin = GameManager.GetGUISkin();
		
		if( state == MERCHANT_STATE.OPEN )
		{
			if( GUI.Button( new Rect( Screen.width / 2 - 57*g, Screen.height - 35*g, 115*g, 35*g ), "DONE", "bottom" ) ) {
				SwitchScene( MERCHANT_STATE.BOOST );
			}
		}else if( !showingBuyCrystals ) {
			// GUI.enabled is switched off just around the button of the current state and restored
			// right after, so only that tab is greyed out and unclickable. Tabs sit at -182, -57,
			// +68 and +193 from the center, a 125 step that gives 115 width plus a 10 gap.
			if( state == MERCHANT_STATE.BOOST ) {
				GUI.enabled = false;
			}
			if( GUI.Button( new Rect( Screen.width / 2 - 182*g, Screen.height - 35*g, 115*g, 35*g ), "PACKS", "bottom" ) ) {
				SwitchScene( MERCHANT_STATE.BOOST );
			}
			if( state == MERCHANT_STATE.BOOST ) {
				GUI.enabled = true;
			}
			if( state == MERCHANT_STATE.BUY ) {
				GUI.enabled = false;
			}
			if( GUI.Button( new Rect( Screen.width / 2 - 57*g, Screen.height - 35*g, 115*g, 35*g ), "BUY", "bottom" ) ) {
				SwitchScene( MERCHANT_STATE.BUY );
			}
			if( state == MERCHANT_STATE.BUY ) {
				GUI.enabled = true;
			}
			if( state == MERCHANT_STATE.SELL ) {
				GUI.enabled = false;
			}
			if( GUI.Button( new Rect( Screen.width / 2 + 68*g, Screen.height - 35*g, 115*g, 35*g ), "SELL", "bottom" ) ) {
				SwitchScene( MERCHANT_STATE.SELL );
			}
			if( state == MERCHANT_STATE.SELL ) {
				GUI.enabled = true;
			}
			if( state == MERCHANT_STATE.BID ) {
				GUI.enabled = false;
			}
			if( GUI.Button( new Rect( Screen.width / 2 + 193*g, Screen.height - 35*g, 115*g, 35*g ), "BID", "bottom" ) ) {
				SwitchScene( MERCHANT_STATE.BID );
			}
			if( state == MERCHANT_STATE.BID ) {
				GUI.enabled = true;
			}
		}
		
		//Gold & SC
		GUI.DrawTexture( new Rect( 0, Screen.height - 16 * g, 16 * g, 16 * g ), shadowCrystalTexture );
		GUI.DrawTexture( new Rect( Screen.width - 16 * g, Screen.height - 16 * g, 16 * g, 16 * g ), goldTexture );
		GUI.skin.label.alignment = TextAnchor.UpperRight;
		GUI.Label( new Rect( Screen.width - 98 * g, Screen.height - 17 * g, 80 * g, 17 * g ), "" + GameManager.GetPlayerMoney() );
		GUI.skin.label.alignment = TextAnchor.MiddleLeft;
		GUI.Label( new Rect( 18 * g, Screen.height - 17 * g, 80 * g, 17 * g ), "" + GameManager.GetPlayerShadowCrystals() );
		// Opens the crystal modal through an invisible "blank"-styled button that covers the
		// crystal icon and count, 80x20 at the bottom-left.
		if (GUI.Button( new Rect(0, Screen.height - 20 * g, 80 * g, 20 * g), "", "blank" )) {
			showingBuyCrystals = true;
		}
		
		// Resets to the default skin, so the labels drawn later in OnGUI use the default skin's
		// settings.
		GUI.skin = null;
	}
	
	/// <summary>
	/// Static entry point that goes through Instance. Re-selecting the current state does nothing,
	/// so an active manager is not restarted. Every case follows the same order: Play(false) on
	/// each other existing manager, create the target manager with this object if it is still null,
	/// then Play(true) on it.
	/// </summary>
	public static void SwitchScene( MERCHANT_STATE _state )
	{
		if( Instance.state == _state ) {
			return;
		}
		Instance.state = _state;
		
		switch( Instance.state )
		{
		case MERCHANT_STATE.BUY:
			if( Instance.sellManager != null) {
				Instance.sellManager.Play( false ); 
			}
			if( Instance.packManager != null) {
				Instance.packManager.Play( false ); 
			}
			if( Instance.openPackManager != null) {
				Instance.openPackManager.Play( false ); 
			}
			if( Instance.bidManager != null) {
				Instance.bidManager.Play( false ); 
			}
			if( Instance.buyManager == null ) {
				Instance.buyManager = new BuyManager( Instance.gameObject );
			}
			Instance.buyManager.Play( true ); 
			break;
		case MERCHANT_STATE.SELL:
			if( Instance.buyManager != null) {
				Instance.buyManager.Play( false ); 
			}
			if( Instance.packManager != null) {
				Instance.packManager.Play( false ); 
			}
			if( Instance.openPackManager != null) {
				Instance.openPackManager.Play( false ); 
			}
			if( Instance.bidManager != null) {
				Instance.bidManager.Play( false ); 
			}
			if( Instance.sellManager == null ) {
				Instance.sellManager = new SellManager( Instance.gameObject );
			}
			Instance.sellManager.Play( true );
			break;
		case MERCHANT_STATE.BOOST:
			if( Instance.buyManager != null) {
				Instance.buyManager.Play( false ); 
			}
			if( Instance.sellManager != null) {
				Instance.sellManager.Play( false ); 
			}
			if( Instance.openPackManager != null) {
				Instance.openPackManager.Play( false ); 
			}
			if( Instance.bidManager != null) {
				Instance.bidManager.Play( false ); 
			}
			if( Instance.packManager == null ) {
				Instance.packManager = new PackManager( Instance.gameObject );
			}
			Instance.packManager.Play( true ); 
			break;
		case MERCHANT_STATE.OPEN:
			if( Instance.buyManager != null) {
				Instance.buyManager.Play( false ); 
			}
			if( Instance.sellManager != null) {
				Instance.sellManager.Play( false ); 
			}
			if( Instance.packManager != null) {
				Instance.packManager.Play( false ); 
			}
			if( Instance.bidManager != null) {
				Instance.bidManager.Play( false ); 
			}
			if( Instance.openPackManager == null ) {
				Instance.openPackManager = new OpenPackManager( Instance.gameObject );
			}
			Instance.openPackManager.Play( true ); 
			break;
		case MERCHANT_STATE.BID:
			if( Instance.buyManager != null) {
				Instance.buyManager.Play( false ); 
			}
			if( Instance.sellManager != null) {
				Instance.sellManager.Play( false ); 
			}
			if( Instance.packManager != null) {
				Instance.packManager.Play( false ); 
			}
			if( Instance.openPackManager != null) {
				Instance.openPackManager.Play( false ); 
			}
			if( Instance.bidManager == null ) {
				Instance.bidManager = new BidManager( Instance.gameObject );
			}
			Instance.bidManager.Play( true ); 
			break;
		}
	}
}
