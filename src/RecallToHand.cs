/*
 * Returns one ally in play to its original owner's hand. The ally is removed from the allies,
 * reset, given ownerSide equal to originalOwner, and then added to a hand. GetTargets collects
 * friendly and enemy allies without steadfast whose original owner still has room in hand. Enemy
 * allies must also be targetable by this card. The AI picks the highest attack plus health,
 * counting enemy allies that can attack and own allies that cannot. It plays the card only if the
 * picked ally costs more than 2.
 */
using System.Collections.Generic;

public class RecallToHand : SpecificCard
{
	public RecallToHand() {}

	public override void Init()                 { parent.castCost = 2;}

	public override int NumberOfTargets()       { return 1;}
	
    public override bool CanCast()
    {

        if (GetTargets().Count > 0) { return true; }
        
        return false;
    }

    
    public override List<ShadowEraCard> GetTargets()
    {
        List<ShadowEraCard> s = new List<ShadowEraCard>();
        for (int j = 0; j < GameModel.AlliesCount(); j++)
        {
            ShadowEraCard c = GameModel.GetAlly(j);
            if (GameModel.CheckHasSteadfast(c)) { continue; }
            if (c.originalOwner == parent.ownerSide)
            {
                // The minus one lets an exactly full hand pass: with 7 cards and a max of 7, 6 <
                // 7, so the ally is added.
                if (GameModel.HandCount() - 1 < GameModel.MaxHandSize()) { s.Add(c); }
            }
            else
            {
                // An ally on this side that belongs to the other player checks that player's hand,
                // without the minus one.
                if (GameModel.HandCount(c.originalOwner) < GameModel.MaxHandSize(c.originalOwner)) { s.Add(c); }
            }
            
        }

        for (int j = 0; j < GameModel.EnemyAlliesCount(); j++)
        {
            ShadowEraCard c = GameModel.GetEnemyAlly(j);
            if (GameModel.CheckHasSteadfast(c)) { continue; }
            if (c.originalOwner == parent.ownerSide)
            {
                // On the enemy side, an ally originally owned by the caster uses the same
                // minus-one rule, and every enemy ally must also pass CanBeTargetedBy.
                if (c.CanBeTargetedBy(parent) && GameModel.HandCount(c.originalOwner) - 1 < GameModel.MaxHandSize(c.originalOwner)) { s.Add(c); }
            }
            else
            {
                if (c.CanBeTargetedBy(parent) && GameModel.HandCount(c.originalOwner) < GameModel.MaxHandSize(c.originalOwner)) { s.Add(c); }
            }
         }

        return s;
    }
	public override void StartTargeting()       
    {
        targets.Clear();
        MoveCardOutOfTheWay();
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
    }
	public override void OnCast()               
    {
        BlockInput(1);
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
        // The ally leaves the allies list before it is reset and re-owned, and only then is added
        // to a hand.
        GameModel.RemoveAlly(targets[0]);
        targets[0].ResetCard();
        // Ownership is put back to originalOwner before AddHand, which undoes any change of
        // control.
        targets[0].ownerSide = targets[0].originalOwner;
        GameModel.AddHand(targets[0]);

        MoveCastCardToGraveyard();
        BlockInput(1);
    }
    public override float AI_ActionScore()
    {

        if (CanCast() == false) { return -100; }

        if (GameModel.EnemyAlliesCount() == 0) { return -100; }
        ShadowEraCard pick = AI_PickBestTarget();

        if(pick.castCost <= 2){return -100;}
        return 50;
    }
    public override ShadowEraCard AI_PickBestTarget()
    {                     

        List<ShadowEraCard> s = GetTargets();


        ShadowEraCard pick = null;
        // Starting at -999 means the first candidate is always taken. Candidates that match
        // neither rule score 0 and can still be picked when nothing scores higher.
        int high = -999;
        for (int i = 0; i < s.Count; i++)
        {
            int score = 0;

            if (s[i].ownerSide != parent.ownerSide)
            {
                // For example, an enemy ally with 3 attack and 4 health that can attack scores 7.
                if (s[i].isCanAttack) { score = s[i].attack + s[i].curHealth; }
            }
            else
            {
                if (s[i].isCanAttack == false) { score = s[i].attack + s[i].curHealth; }
            }



            if (score > high)
            {

                high = score;
                pick = s[i];
            }
        }

        return pick;

   }
}
