using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shop screen: per-wizard buy or select buttons, coin packs, and info text for the centred item.
/// </summary>
public class ShopHandler : WizardBehaviour 
{
	public UITweener infoTween;
	public UILabel infoLabel;
	
	public UICenterOnChild centerOnChild;

	public bool amazonBuild;

	public UILabel coinLabel;
	public List<int> costPerWizards = new List<int>();
	public List<UILabel> wizardLabels = new List<UILabel>();
	/// <summary>
	/// Replaced in Start by the saved list; wizardLabels and costPerWizards need at least as many
	/// entries.
	/// </summary>
	public List<bool> acquiredWizard = new List<bool>();

	public GoogleAnalyticsV3 googleAnalytics;
	
	private GameObject lastObject;
	
	void Awake()
	{			
		GameBillingManagerExample.init();
		// Shares this tracker with the static purchase logger.
		ShopGoogleAnalytics.googleAnalytics = googleAnalytics;
	}
	
	void Start()
	{
		// Update writes one label per entry, so this list's length sets how many labels are used.
		acquiredWizard = PixelData.LoadWizards();
		googleAnalytics.LogScreen("Shop Loaded");
	}
	
	void Update () 
	{	
		//Show coins
		coinLabel.text = PixelData.coins.ToString();
		
		//Put into a for loop (for preexisting wizards)
		for ( int i=0; i< acquiredWizard.Count; i++ )
		{
			wizardLabels[i].text = acquiredWizard[i] ? "Select" : "Buy";
		}			
		
		// Info text changes only when the centred item changes; the item's name is its
		// localization key.
		if ( centerOnChild.centeredObject != lastObject ) 
		{
			print(centerOnChild.centeredObject.name);
			DisplayInfo(centerOnChild.centeredObject.name);			
			lastObject = centerOnChild.centeredObject;
		}
	}
	
	/*! \brief Grabs the name of the shop element and displays its localized info text next to it */	
	public void DisplayInfo( string name )
	{				
		infoLabel.text = Localization.Get (name);
	}
	
	/*! \brief Buy or Select a new wizard */
	public void BuyWizard1()
	{
		BuyWizard(0);
	}

	/*! \brief Buy Wizard 2 */
	public void BuyWizard2()
	{
		BuyWizard(1);
	}


	/*! \brief Buy Wizard 3 */
	public void BuyWizard3()
	{
		BuyWizard(2);
	}


	/*! \brief Buy Wizard 4 */
	public void BuyWizard4()
	{
		BuyWizard(3);
	}


	/*! \brief Buy Wizard 5 */
	public void BuyWizard5()
	{
		BuyWizard(4);
	}


	/*! \brief Buy Wizard 6 */
	public void BuyWizard6()
	{
		BuyWizard(5);
	}

	/*! \brief Buy Wizard 7 */
	public void BuyWizard7()
	{
		BuyWizard(6);
	}


	/*! \brief Buy Wizard 8 */
	public void BuyWizard8()
	{
		BuyWizard(7);
	}


	/// <summary>
	/// Owned wizards skip the coin check. An unowned one needs coins of at least its cost and never
	/// zero, even if it costs 0.
	/// </summary>
	private void BuyWizard( int wizard )
	{					
		//Coins cannot be 0 or less currency than cost per items when buying
		if ( !acquiredWizard[wizard] && ( PixelData.coins == 0 || PixelData.coins < costPerWizards[wizard] ) ) 
		{
			return;
		}

		//If already own select
		if( acquiredWizard[wizard] ) 
		{						
			PixelData.SetWizard( wizard );
		}
		//if  not buy (subtract amount and mark as acquired
		else 
		{
			PixelData.selectedWizard = wizard;
			// Example: 500 coins buying a 300-coin wizard leaves 200.
			PixelData.coins-= costPerWizards[wizard];
			acquiredWizard[wizard] = true;
		}		
		
	}
	
	/*! \brief Buy a pack of coins */
	public void BuyCoinPack1()
	{
		GameBillingManagerExample.purchase("com.selrinex.pixel_wizard.pwcp1000");
	}

	/*! \brief Buy a pack of coins */
	public void BuyCoinPack2()
	{
		GameBillingManagerExample.purchase("com.selrinex.pixel_wizard.pwcp5000");
	}

	/*! \brief Buy a pack of coins */
	public void BuyCoinPack3()
	{
		GameBillingManagerExample.purchase("com.selrinex.pixel_wizard.pwcp10000");
	}

	/*! \brief Save and return to Previous Scene*/
	public void ReturnToTown()
	{		
		//Save wizard data from the shop here (load and this operation saves them all)
		PixelData.SaveWizards(acquiredWizard);		
		// Acquired wizards are written by SaveWizards just before this save.
		PixelData.Save();

		// Falls back to build index 46 if no scene was stored.
		Application.LoadLevel(PlayerPrefs.GetInt("levelBeforeShop",46));
	}
}
