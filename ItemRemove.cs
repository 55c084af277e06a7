using UnityEngine;

public class ItemRemove : MonoBehaviour
{
	// variables
	public GameObject ObjectItem;
	public bool DestroyAfterComponent;

	// constructor
	public ItemRemove()
	{
	}

	// functions
	public void RemoveItem()
	{
		int i;
		bool bul;

		i = 0;
		bul = false;
		for(i = 0; i < 8; i++ ) // clear the first inventory cell holding the item
		{
			// Only the first matching cell is cleared, so duplicate copies of the item stay in the
			// inventory.
			if(!bul && GlobalInventary.ItemsPlayer[i] == ObjectItem)
			{
				GlobalInventary.ItemsPlayer[i] = null;

				bul = true;
			}
		}

		if(DestroyAfterComponent == true)
		{
			Destroy(this);
		}

	}
}
