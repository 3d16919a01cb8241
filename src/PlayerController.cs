/*
 * Turns the player's turn into on-screen buttons and game actions. For the current game state,
 * Update records the rectangles the buttons will occupy in GameManager.buttons and sends a lobby
 * ping every 15 seconds. OnGUI draws the same buttons and, on a click, records the move and drives
 * GameModel through the sacrifice, action and target states. Both methods stop early while a pause
 * delay runs or game input is blocked, and their layout code has to be kept in step.
 * CancelTargeting backs out of target selection and returns any cost paid.
 */
using UnityEngine;

public class PlayerController : GameController
{
/// <summary>
/// Seconds between lobby pings, measured on the wall clock with DateTime.Now rather than with the
/// deltaTime passed to Update.
/// </summary>
private const float PING_DELAY = 15.0f;
/// <summary>
/// Start of the current ping interval. It is set at construction, so the first ping comes at least
/// 15 seconds later.
/// </summary>
private System.DateTime lastPing;
	public PlayerController()
	{
		lastPing = System.DateTime.Now;
	}
	
	/// <summary>
	/// When the game reference is missing, it is fetched from Gameplay.Instance on each call until
	/// it becomes available.
	/// </summary>
	public override void Update(float deltaTime)
	{
		if (game == null) {
			game = Gameplay.Instance;
		}
		
		// The pause delay counts down by deltaTime. The call returns while time remains, and the
		// frame that takes it to zero or below goes on. For example, 0.1 left with a deltaTime of
		// 0.25 gives -0.15, so this frame proceeds.
		if (pauseDelay > 0) {
			pauseDelay -= deltaTime;
			if (pauseDelay > 0) {
				return;
			}
		}
		
		int scale = GameManager.GetGUIScale();
		Rect cameraRect = new Rect(0, Screen.height-35*scale, 115*scale, 35 * scale);
		// The camera button rect is added before the checks below, so it is registered even when
		// there is no game or input is blocked.
		GameManager.buttons.Add(cameraRect);
		
		Rect endTurnRect     = new Rect(Screen.width - 115*scale, Screen.height - 35 * scale, 115*scale, 35 * scale);
		Rect endTurnRectCard = new Rect((Screen.width - 160*scale)/2, Screen.height - 50*scale, 160*scale, 46 * scale);
		
		//if scale to 800x480
		if(Screen.width==480 || Screen.width==960) {
			endTurnRectCard  = new Rect(Screen.width-156*scale, (Screen.height - 46*scale)/2, 160*scale, 46 * scale);
		}
		
		if(!game) {
			return;
		}
		ShadowEraCard c = game.clickedCard;
		
		// Returning here also skips the ping at the end, so pings pause while game input is
		// blocked or its countdown runs.
		if(game.blockedInput || game.blockedInputCountdown > 0) {
			return;
		}
		
		switch(GameModel.CurGameState()) {
		case GameModel.GameStateType.sacrifice:
			if (c == null && !GraveyardListDisplay.isShowingGraveYard) {
				GameManager.buttons.Add(endTurnRect);
			}
			// The card button rect is added only for a clicked card that has stopped moving and is
			// highlighted, the same condition OnGUI uses to draw it.
			if (c != null && !game.IsMoving(c) && GameModel.highlightedCards.Contains(c)) {
				GameManager.buttons.Add(endTurnRectCard);
			}
			break;
		case GameModel.GameStateType.action:
			if (c == null && !GraveyardListDisplay.isShowingGraveYard) {
				GameManager.buttons.Add(endTurnRect);
			}
			if (c != null && !game.IsMoving(c) && GameModel.highlightedCards.Contains(c)) {
				bool casting = false;
				bool attacking = false;
				bool ability = false;
				bool isMoreThanOneButtonInHand=false;
				if (GameModel.HandContains(c)) {
					casting = true;
				}
				else if (GameModel.AlliesContains(c)) {
					if (c.CanAttack()) {
						attacking = true;
					}
				}
				// This check is separate from the hand and allies checks, so a hero that can
				// attack also counts as attacking here.
				if (GameModel.GetHero() == c) {
					if(c.CanAttack()){
						attacking = true;
					}
				}
				if(c != null && !GameModel.HandContains(c) && c.CanUseAbility() && CanPayAbility(c)) {
					ability = true;
				}
				
				if(ability){
					if(casting || attacking){
						isMoreThanOneButtonInHand = true;
					}
				}
					
				// Worked layout for a width of 1024 at scale 1: a single button sits at x 432.
				// With two buttons, the second moves to 512 and the first to 352, so two 160-wide
				// buttons sit side by side around the centre. 160*scale/2 is evaluated left to
				// right, so scale 2 gives 160.
				int atkX = (Screen.width - 160*scale)/2;
				int castX=0;
				
				int atkY = Screen.height - 50*scale;
				int castY = Screen.height - 50*scale;
				
				if(isMoreThanOneButtonInHand){
					castX = atkX + 160*scale/2;
					atkX -= 160*scale/2;
				}
				
				//if scale to 800x480
				if(Screen.width==480 || Screen.width==960) {
					atkX 		= Screen.width-156*scale;
					castX 		= atkX;
					
					atkY = (Screen.height - 46*scale)/2;
					if(isMoreThanOneButtonInHand){
						castY = atkY + 46*scale/2;
						atkY -= 46*scale/2;
					}
				}
				
				if (casting) {
					endTurnRectCard = new Rect(atkX, atkY, 160*scale, 46 * scale);
					GameManager.buttons.Add(endTurnRectCard);
				}
				if (attacking) {
					endTurnRectCard = new Rect(atkX, atkY, 160*scale, 46 * scale);
					GameManager.buttons.Add(endTurnRectCard);
				}
				// The ability button takes the second slot when another button is shown, and the
				// first slot otherwise.
				if (ability) {
					if(isMoreThanOneButtonInHand){
						atkX = castX;
						atkY = castY;
					}
					endTurnRectCard = new Rect(atkX, atkY, 160*scale, 46 * scale);
					GameManager.buttons.Add(endTurnRectCard);
				}
			}
			break;
		case GameModel.GameStateType.target:
			if (c == null) {
				GameManager.buttons.Add(endTurnRect);
			}
			if (c != null && !game.IsMoving(c) && GameModel.highlightedCards.Contains(c)) {
				GameManager.buttons.Add(endTurnRectCard);
			}
			break;
		}
		
		// Pings run only while GameManager.mid is non-zero, and at most once per PING_DELAY.
		if( GameManager.mid != 0 )
		{
			double elapsed = ( System.DateTime.Now - lastPing ).TotalSeconds;
			if( elapsed > PING_DELAY )
			{
				GameManager.LobbyPing();
				lastPing = System.DateTime.Now;
			}
		}
	}

	/// <summary>
	/// Heroes, weapons, armour and cards flagged usesShadowEnergy pay from the hero's shadow
	/// energy; all other cards pay from availableMana. A cost equal to the pool counts as payable,
	/// so a cost of 3 with 3 energy returns true.
	/// </summary>
	bool CanPayAbility(ShadowEraCard c) {
		if(c.cardType == CardTypeEnum.Hero || c.cardType == CardTypeEnum.Weapon || c.cardType == CardTypeEnum.Armor || c.usesShadowEnergy){
			return c.AbilityCost() <= GameModel.GetHero().shadowEnergy;
		}
		return c.AbilityCost() <= GameModel.availableMana;
	}

	/// <summary>
	/// Draws the turn buttons and applies clicks at once. The camera button is drawn before the
	/// game, blocking and pause checks, so it stays usable while the others are hidden. Nothing is
	/// drawn while the header shows a message.
	/// </summary>
	public override void OnGUI()
	{
		if(HeaderMenu.IsShowingMessage()) {
			return;
		}
		int scale = GameManager.GetGUIScale();
		Rect cameraRect = new Rect(0, Screen.height-35*scale, 115*scale, 35 * scale);
		
		if (GUI.Button(cameraRect, "CAMERA", "bottom")) {
			CameraControl.CycleCamera();
		}
		
		Rect endTurnRect     = new Rect(Screen.width - 115*scale, Screen.height - 35 * scale, 115*scale, 35 * scale);
		
		// Sits just above the end-turn button at the bottom right. It is used for SKIP and for the
		// second CANCEL during multi-target selection.
		Rect smallButtonRect = new Rect(Screen.width - 104*scale, Screen.height - 70*scale-10*scale, 93*scale, 35 * scale);
		Rect endTurnRectCard = new Rect((Screen.width - 160*scale)/2, Screen.height - 50*scale, 160*scale, 46 * scale);
		
		// Besides the 480 and 960 widths, scale 2 on screens under 768 high also gets the side
		// layout. && binds tighter than ||, so the scale test pairs only with the height test.
		if(Screen.width==480 || Screen.width==960 || scale==2 && Screen.height < 768) {
			endTurnRectCard  = new Rect(Screen.width-156*scale, (Screen.height-46*scale) / 2, 160*scale, 46 * scale);
		}
		
		if(!game) {
			return;
		}
		ShadowEraCard c = game.clickedCard;
		ShadowEraCard c2 = game.clickedCardAttachment;
		
		// Besides blocked input, the buttons also stay hidden while an attack animation plays.
		if(game.blockedInput || game.blockedInputCountdown > 0 || GameModel.doingAttackAnimation) {
			return;
		}
		
		if(pauseDelay > 0){
			return;
		}
		
		switch(GameModel.CurGameState()) {
		case GameModel.GameStateType.sacrifice:
			if (c == null && !GraveyardListDisplay.isShowingGraveYard) {
				// Skipping records a sacrifice move with no card and moves to the action state
				// without sacrificing anything.
				if (GUI.Button(smallButtonRect, "SKIP", "button_box") ) {
					GameManager.RecordMove(GameManager.MoveTypeEnum.sacrifice, null);
					GameModel.GameStateActivate(GameModel.GameStateType.action);
				}
			}
			if (c != null && !game.IsMoving(c) && GameModel.highlightedCards.Contains(c)) {
				GameManager.buttons.Add(endTurnRectCard);
				if (GUI.Button(endTurnRectCard, "SACRIFICE", "red") ) {
					GameManager.RecordMove(GameManager.MoveTypeEnum.sacrifice, c);
					SacrificeCard(c);
					
					c = null;
				}
			}
			break;
		case GameModel.GameStateType.action:
			if (c == null && !GraveyardListDisplay.isShowingGraveYard) {
				// Ending the turn restarts the multiplayer turn timer at 60 from now, records the
				// move and passes to the discard state.
				if (GUI.Button(endTurnRect, "END TURN", "bottom") ) {
					GameManager.lastMpMove = System.DateTime.Now;
					GameManager.mpTurnTime = 60;
					GameManager.RecordMove(GameManager.MoveTypeEnum.endTurn, null);
					GameModel.GameStateActivate(GameModel.GameStateType.discard);
				}
			}
			if (c != null && !game.IsMoving(c) && GameModel.highlightedCards.Contains(c)) {
				bool casting = false;
				bool attacking = false;
				bool ability = false;
				bool isMoreThanOneButtonInHand=false;
				if (GameModel.HandContains(c)) {
					casting = true;
				}
				else if (GameModel.AlliesContains(c)) {
					if (c.CanAttack()) {
						attacking = true;
					}
				}
				else if (GameModel.GetHero() == c) {
					if (GameModel.GetWeapon(GameModel.GetHero()) != null) {
						ShadowEraCard weapon = GameModel.GetWeapon(GameModel.GetHero());
						if (weapon.attack > 0 && GameModel.GetHero().CanAttack()) {
							attacking = true;
						}
					}
				}
				// As in Update, the ability button appears only when the cost can be paid.
				if(c != null && !GameModel.HandContains(c) && c.CanUseAbility() && CanPayAbility(c)) {
					ability = true;
				}
				
				if(ability){
					if(casting || attacking){
						isMoreThanOneButtonInHand = true;
					}
				}
				
				int atkX = (Screen.width - 160*scale)/2;
				int castX=0;
				
				int atkY = Screen.height - 50*scale;
				int castY = Screen.height - 50*scale;
				
				if(isMoreThanOneButtonInHand){
					castX = atkX + 160*scale/2;
					atkX -= 160*scale/2;
				}
				
				//if scale to 800x480
				if(Screen.width==480 || Screen.width==960 || (scale == 2 && Screen.height < 768)) {
					atkX 		= Screen.width-156*scale;
					castX 		= atkX;
					
					atkY = (Screen.height - 46*scale)/2;
					if(isMoreThanOneButtonInHand){
						castY = atkY + 46*scale/2;
						atkY -= 46*scale/2;
					}
				}
				
				if (casting) {
					endTurnRectCard = new Rect(atkX, atkY, 160*scale, 46 * scale);
					GameManager.buttons.Add(endTurnRectCard);
					// Cast and ability both record a cast move and call Cast. Only the isAttacking
					// and isAbility fields set before the call differ, and later targeting reads
					// isAttacking to choose between attacking and casting.
					if (GUI.Button(endTurnRectCard, "CAST") ) {
						GameManager.RecordMove(GameManager.MoveTypeEnum.cast, c);
						isAttacking = false;
						isAbility=false;
						Cast(c);
					}
				}
				if (attacking) {
					endTurnRectCard = new Rect(atkX, atkY, 160*scale, 46 * scale);
					GameManager.buttons.Add(endTurnRectCard);
					// isAttacking is set true after StartAttack, so the target selection that
					// follows resolves through GameModel.Attack.
					if (GUI.Button(endTurnRectCard, "ATTACK") ) {
						game.HideCard();
						GameManager.RecordMove(GameManager.MoveTypeEnum.attack, c);
						StartAttack(c);
						isAttacking = true;
						isAbility=false;
					}
				}
				if (ability) {
					if(isMoreThanOneButtonInHand){
						atkX = castX;
						atkY = castY;
					}
					endTurnRectCard = new Rect(atkX, atkY, 160*scale, 46 * scale);
					GameManager.buttons.Add(endTurnRectCard);
					if (GUI.Button(endTurnRectCard, "ABILITY") ) {
						game.HideCard();
						GameManager.RecordMove(GameManager.MoveTypeEnum.cast, c);
						isAttacking = false;
						isAbility=true;
						Cast(c);
					}
				}
			}
			break;
			case GameModel.GameStateType.target:
				if (c == null) {
					// CANCEL alone appears for a single-target effect or before any target is
					// picked. Once a multi-target effect has at least one target, DONE resolves it
					// with the targets picked so far, and CANCEL moves to the small button.
					if(!GameModel.isMultipleTargets || GameModel.targetsPicked == 0) {
						if (GUI.Button(endTurnRect, "CANCEL", "bottom") ) {
							CancelTargeting();
						}
					}else{
						if(GUI.Button(endTurnRect, "DONE", "bottom")) {
						// Resolving adds 15 seconds to the turn timer and runs the ability or cast
						// on the attacker. When flagged, it lets GameModel react to shadow energy
						// use, then returns to the action state.
						GameManager.mpTurnTime += 15;
						GameManager.RecordMove(GameManager.MoveTypeEnum.cast, null);
						if (GameModel.isAbility) {
							GameModel.attacker.OnUseAbility();
						}else {
							GameModel.attacker.OnCast();
						}
						if(GameModel.usedShadowEnergy) {
							GameModel.OnUsedShadowEnergy(GameModel.attacker);
						}
						GameModel.GameStateActivate(GameModel.GameStateType.action);
						}
						
						if(GUI.Button(smallButtonRect, "CANCEL", "button_box")) {
							CancelTargeting();
						}
					}
				}
				if (c != null && !game.IsMoving(c) && GameModel.highlightedCards.Contains(c)) {
					GameManager.buttons.Add(endTurnRectCard);
					if (GUI.Button(endTurnRectCard, "TARGET") ) {
						GameManager.RecordMove(GameManager.MoveTypeEnum.target, c);
						GameModel.target = c;
						GameModel.attacker.SetTarget(GameModel.target);
						
						// Each pick lowers targetsNeeded and raises targetsPicked. With two
						// targets needed, the first pick leaves one, so the clicked card is
						// cleared, the target state is re-entered and the highlighted cards are
						// recomputed. The second pick reaches zero and resolves.
						GameModel.targetsNeeded--;
						GameModel.targetsPicked++;
						if (GameModel.targetsNeeded <= 0) {
						GameManager.mpTurnTime += 15;
							// An attack resolves through GameModel.Attack, and this branch does
							// not itself switch back to the action state.
							if (isAttacking) {
								GameModel.Attack(GameModel.attacker, GameModel.target);
							}
							else {
								if(GameModel.isAbility) {
									GameModel.attacker.OnUseAbility();
								}else {
									GameModel.attacker.OnCast();
								}
								if(GameModel.usedShadowEnergy) {
									GameModel.OnUsedShadowEnergy(GameModel.attacker);
								}
								
								GameModel.GameStateActivate(GameModel.GameStateType.action);
							}
						}
						else {
							game.CardClick(null);
							GameModel.GameStateActivate(GameModel.GameStateType.target);
							
							if(GameModel.isAbility) {
								GameModel.highlightedCards = GameModel.attacker.GetAbilityTargets();
							}else {
								GameModel.highlightedCards = GameModel.attacker.GetTargets();
							}
							
							game.HighlightCards();
						}
					}
				}
				
				// Runs the same selection flow for a clicked attachment, except that it always
				// resolves as a cast or ability, never as an attack.
				if (c2 != null && !game.IsMoving(c2) && GameModel.highlightedCards.Contains(c2)) {
					GameManager.buttons.Add(endTurnRectCard);
					if (GUI.Button(endTurnRectCard, "TARGET") ) {
						GameManager.RecordMove(GameManager.MoveTypeEnum.target, c2);
						
						GameModel.target = c2;
						
						GameModel.attacker.SetTarget(GameModel.target);
						
						GameModel.targetsNeeded--;
						GameModel.targetsPicked++;
						if (GameModel.targetsNeeded <= 0) {
						GameManager.mpTurnTime += 15;
							if(GameModel.isAbility) {
								GameModel.attacker.OnUseAbility();
							}else {
								GameModel.attacker.OnCast();
							}
							if(GameModel.usedShadowEnergy) {
								GameModel.OnUsedShadowEnergy(GameModel.attacker);
							}
							GameModel.GameStateActivate(GameModel.GameStateType.action);
						}
						else {
							game.CardClick(null);
							GameModel.GameStateActivate(GameModel.GameStateType.target);
							
							if(GameModel.isAbility) {
								GameModel.highlightedCards = GameModel.attacker.GetAbilityTargets();
							}else {
								GameModel.highlightedCards = GameModel.attacker.GetTargets();
							}
							
							game.HighlightCards();
						}
					}
				}
				break;
		}
	}
	
	/// <summary>
	/// Records a target move with no card and clears the attacker's targets. An Ally that is not
	/// yet among the allies is cast without targets rather than returned. Otherwise a cast or
	/// ability gets its cost back: a card in play, the hero or an item refunds its ability cost,
	/// and a card cast from hand goes back to the hand and refunds its summoning cost. An attack
	/// refunds nothing.
	/// </summary>
	public override void CancelTargeting()
    {
		GameManager.RecordMove(GameManager.MoveTypeEnum.target, null);
		GameModel.attacker.ClearTargets();
		if (GameModel.attacker.cardType == CardTypeEnum.Ally && !GameModel.AlliesContains(GameModel.attacker)) {
			GameModel.attacker.OnCast();
			GameModel.GameStateActivate(GameModel.GameStateType.action);
			return;
		}
		
		int cost = 0;
		bool usedHeroEnergy=false;
		if (!isAttacking) {
			if (GameModel.AlliesContains(GameModel.attacker) || GameModel.GetHero() == GameModel.attacker || GameModel.ItemsContains(GameModel.attacker)) {
				cost = GameModel.attacker.AbilityCost();
				// Hero, weapon, armour and shadow-energy costs were paid from the hero's energy,
				// as in CanPayAbility, so they are returned there.
				if(GameModel.attacker.cardType == CardTypeEnum.Hero || GameModel.attacker.cardType == CardTypeEnum.Weapon || GameModel.attacker.cardType == CardTypeEnum.Armor) {
					usedHeroEnergy = true;
				}else if(GameModel.attacker.usesShadowEnergy) {
						usedHeroEnergy = true;
				}
			}
			else {
				cost = GameModel.GetSummoningCost(GameModel.attacker);
				GameModel.AddHand(GameModel.attacker);
			}
		}
		
		if(usedHeroEnergy) {
			GameModel.GetHero().SetShadowEnergy(GameModel.GetHero().shadowEnergy + cost);
		}else {
			// Other costs are returned through the resource cards. A cost of 3 calls SetCard(0,
			// CurSide()) on resources 0, 1 and 2, and a cost of 0 touches none.
			for(int i = 0; i < cost; i++) {
				GameModel.GetResource(i).SetCard(0, GameModel.CurSide());
			}
		}
		// Leaves targeting by clearing GameModel.isAttacking and going back to the action state.
		GameModel.isAttacking = false;
		GameModel.GameStateActivate(GameModel.GameStateType.action);
    }
}
