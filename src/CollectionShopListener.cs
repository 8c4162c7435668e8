/*
 * On shop close, leaves for the collection or workshop when no boosters remain, else re-enables
 * the front UI; either way the listener removes itself.
 */
using UnityEngine;

public class CollectionShopListener : ShopCurrencyPageListener
{
    public bool ToCollection = true;

    public override void OnClose() 
    {
        GameObject boosterArea = GameObject.FindGameObjectWithTag("BoosterMacroManager"); 
        if (boosterArea.GetComponent<BoosterArea>().BoosterCount() == 0)
        {
            // Shown fully opaque before the screen transition starts.
            UITexture fakeTexture = GameObject.Find("FakeTexture").GetComponent<UITexture>();
            fakeTexture.alpha = 1;
            fakeTexture.enabled = true;

            // Defaults to true; false sends the player to the workshop instead.
            if (ToCollection)
            {
                LevelCreation.Instance.ShopToCollection();
            }
            else
            {
                LevelCreation.Instance.ShopToWorkshop();
            }
            
            Destroy(this);
        }
        else
        {
            Destroy(this);
            DisabledManager.Instance.EnabledObject("FrontUI");
        }
    }
}
