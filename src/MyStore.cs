/*
 * Declares the Soomla store catalogue: two goods and no currencies, currency packs or categories.
 */
using Soomla.Store;

public class MyStore: IStoreAssets
{
    /// <summary>
    /// The item id "REMOVEADS" is the one the menus pass to GetItemBalance; as a LifetimeVG, one
    /// market purchase of "remove_ads" makes that balance nonzero.
    /// </summary>
    public static VirtualGood abc = new LifetimeVG (
	          "Name",
	          "description",
			"REMOVEADS",
	          new PurchaseWithMarket("remove_ads", 1.0));
       
          public static  VirtualGood xyz = new SingleUseVG (
	          "Name1",
	          "description1",
	          "Ads2",
	          new PurchaseWithMarket("android.test.purchased1", 1.0));
    
     
    
        public int GetVersion() {
            return 0;
        }
    
        /// <summary>
        /// Empty arrays, not null, are returned for the catalogue parts that are not used.
        /// </summary>
        public VirtualCurrency[] GetCurrencies() { 
            return new VirtualCurrency[0];
        }
    
        public VirtualGood[] GetGoods() {
            return new VirtualGood[] {abc, xyz};
        }
    
        public VirtualCurrencyPack[] GetCurrencyPacks() { 
            return new VirtualCurrencyPack[0];
        }
    
        public VirtualCategory[] GetCategories() { 
            return new VirtualCategory[0];
        }
    }
