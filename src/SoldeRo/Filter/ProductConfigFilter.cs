namespace SoldeRo.Filter
{
    /// <summary>
    /// Names the resources that hold the splash logo and wait image.
    /// </summary>
    internal class ProductConfigFilter
    {
    }
}
