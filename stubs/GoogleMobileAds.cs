// Stand-in for the Google Mobile Ads in-app purchase types. It answers unpaid: no store is reached
// and no purchase completes unless a caller hands one in.
namespace GoogleMobileAds.Api
{
    public interface IInAppPurchaseResult
    {
        void FinishPurchase();
    }

    public interface IDefaultInAppPurchaseProcessor
    {
        bool IsValidPurchase(string sku);

        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);
    }

    // A plain result that records that it was finished.
    public class InAppPurchaseResult : IInAppPurchaseResult
    {
        public bool finished;

        public void FinishPurchase()
        {
            finished = true;
        }
    }
}
