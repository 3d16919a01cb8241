/// <summary>
/// Settles a sale between a sell order and a buy order for the same card.
/// </summary>
internal class TransactionCommand : ICommand {
	private Orderer seller;
	private Orderer buyer;

	public TransactionCommand(Orderer _seller, Orderer _buyer) {
		seller = _seller;
		buyer = _buyer;
	}

	public void Execute() {
	}
}
