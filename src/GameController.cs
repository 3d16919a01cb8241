using UnityEngine;

/// <summary>
/// Base for player input controllers. Attack state lives here, while the rules are applied by
/// GameModel.
/// </summary>
public class GameController
{
    protected Gameplay game;

    protected bool isAttacking = false;
    protected bool isAbility = false;


	protected float pauseDelay = 0.0f;

    /// <summary>
    /// Keeps the longest pending pause; a shorter request never shortens it.
    /// </summary>
    public virtual void Pause(float delay)
    {
        if (pauseDelay < delay)
        	pauseDelay = delay;
    }

    public virtual void Update(float deltaTime)
    {
        // Caches the singleton lazily. StartAttack before the first Update would dereference null.
        if (game == null)
            game = Gameplay.Instance;
    }

    public virtual void OnGUI() {}


	public void SacrificeCard(ShadowEraCard obj)
	{
        // Only cards in hand may be turned into resources.
        if (!GameModel.HandContains(obj))
		  	return;

		GameModel.AddResource(obj);
        GameModel.GameStateActivate(GameModel.GameStateType.action);
	}

    /// Start an attack on the selected card.
    public void StartAttack( ShadowEraCard card )
    {
        isAttacking = true;
        game.StartAttack(card);
    }

	
    /// Cast the given card.
    public void Cast(ShadowEraCard card)
    {
        isAttacking = false;
        GameModel.Cast(card);
    }

	
    public void UseAbility(ShadowEraCard card)
    {
    }
	
    /// Set the target for the attack and carry the attack out.
    public void SetTarget(ShadowEraCard card)
    {
        // Targets are ignored unless an attack was started.
        if (isAttacking)
        {
            GameModel.target = card;
            GameModel.attacker.SetTarget(card);
            GameModel.Attack(GameModel.attacker, card);
        }
    }

	
    public void FinishedTargeting()
    {
    }
	
    /// Cancel the currently ongoing targeting. Overridden in derived classes.
    public virtual void CancelTargeting()
    {
    }

    public void SetAttacking(bool _isAttacking)
    {
        isAttacking = _isAttacking;
    }
}
