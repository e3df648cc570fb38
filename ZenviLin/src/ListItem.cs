namespace ZenviLin
{
    /// <summary>
    /// Item of a list control (named by an alias in PurchaseOrder).
    /// </summary>
    public class ListItem
    {
    }
}
