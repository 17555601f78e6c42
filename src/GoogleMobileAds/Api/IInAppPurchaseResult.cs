namespace GoogleMobileAds.Api
{
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Finishes the purchase. This has no effect on iOS builds.
        /// </summary>
        void FinishPurchase();
        /// <summary>
        /// Identifier of the purchased product.
        /// </summary>
        string ProductId { get; }
    }
}
