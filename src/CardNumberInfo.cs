/// <summary>
/// A packed card id taken apart by ShadowEraCard.GetCardInfo: the number within its set, the set,
/// and whether it is foil.
/// </summary>
public class CardNumberInfo
{
	public int cardNumber;
	public CardSet cardSet;
	public CardFlag cardFlag = CardFlag.Normal;
	public CardNumberInfo() {}
}
