/// <summary>
/// The store product a purchase button buys.
/// </summary>
[System.Serializable]
public class PurchaseObject {
	public IabProduct iabProduct;
}
