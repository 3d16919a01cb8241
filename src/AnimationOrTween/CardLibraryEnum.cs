// Enums used both for online and offline
public enum MERCHANT_STATE
{
    INVALID = 0,
    BUY,
    SELL,
    BOOST,
    OPEN,
    BID
}

/// <summary>
/// Enums to pass to decide if we show hero, legendary, rare, uncommon, or common cards.
/// </summary>
public enum RarityEnum
{
Common, 
Hero,
Uncommon,
Rare,
Epic,
Legendary
}

/// <summary>
/// Card sets
/// </summary>
public enum CardSet
{
	Crystals	= 0,
	Expansion	= 1,
	/// <summary>
	/// Sleeves sits apart at 51, leaving room for further card sets between.
	/// </summary>
	Sleeves		= 51,
} // end

public enum TypeAllies
{
	allAllies = 0,
	humanAllies,
	shadowAllies,
	warriorAllies,
	mageAllies,
	hunterAllies,
	priestAllies,
	rogueAllies,
	valnotecAllies,
	elementalAllies,
	otherAllies
}; // end



/// <summary>
/// Flags for sub typing of cards
/// </summary>
public enum CardSubType
{
	/// <summary>
	/// Plain numbered values, not bit flags, so a card holds one subtype.
	/// </summary>
	None		= 0,
	Valnotec		= 1,
	Undead		= 2,
	Musketeer	= 3,

	Wisp		= 4,
	Krugal		= 5,
	Phalanx		= 6,
} // end

public enum AttackTypeEnum
{
	Sword		= 0,
	Claw		= 1,
	Bow			= 2,
	Fangs		= 3,
	Magic		= 4,
	Electric	= 5,
	Ice			= 6,
	Fire		= 7,
	Poison		= 8
} // end


public enum CardTypeEnum
{
	Hero		= 0,
	Ally		= 1,
	Ability		= 2,
	Weapon		= 3,
	Armor		= 4,
	Resource	= 5,
	Trap		= 6
} // end


/// <summary>
/// Flags for if the card is normal or foil
/// </summary>
public enum CardFlag
{
	Normal	= 0,
	Foil	= 1
} // end



/// <summary>
/// Decks we are filtering through
/// </summary>
public enum StateEnum
{
    chooseLibrary = 0,
    chooseDeck
}; // end

public enum TypeSearch
{
    all = 0,
    allies,
    abilities,
    armors,
    weapons,
    sleeves
};

/// <summary>
/// Bit mask
/// </summary>
public enum UsableBy
{
    Unsable = 0,
    Human =     1,
    Shadow =    2,
    Neutral =   4,
    Warrior =   8,
    Mage =      16,
    Hunter =    32,
    Priest =    64,
    Rogue =     128,
    Valnotec =    256,
    Elemental = 512
} // end enum UsableBy

public enum TypeAbilities
{
    allAbilities = 0,
    warriorAbilities,
    mageSpells,
    hunterAbilities,
    priestAbilities,
    rogueAbilities,
    valnotecAbilities,
    elementalAbilities,
    humanAbilities,
    shadowAbilities,
    neutralAbilities
}

// Enums used for UITweener (AnimationOrTween namespace)
namespace AnimationOrTween
{
	public enum Direction
	{
		/// <summary>
		/// The sign gives the play direction; zero flips the current one.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	public enum DisableCondition
	{
		/// <summary>
		/// The sign matches Direction, disabling after a play in that direction.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
	}

}
