/*
 * Shows health, deaths and coins from the shared PixelData. Start loads saved data and fills all
 * three labels; Update compares each value with the copy last shown and rewrites a label only when
 * it differs.
 */
using UnityEngine;

public class StatsPanel : WizardBehaviour
{
	public UILabel healthLabel;
	public UILabel deathsLabel;
	public UILabel coinsLabel;

	/// <summary>
	/// Last values written to the labels.
	/// </summary>
	private int m_health;
	private int m_deaths;
	private int m_coins;

	void Start()
	{
		PixelData.LoadData();
		OnHealthChanged();
		OnDeathsChanged();
		OnCoinsChanged();
	}

	void Update ()
	{		
		if ( m_health != PixelData.wizardHealth )
		{
			OnHealthChanged();
		}		
		if ( m_deaths != PixelData.deaths )
		{
			OnDeathsChanged();
		}
		if ( m_coins != PixelData.coins )
		{
			OnCoinsChanged();
		}
	}

	void OnHealthChanged()
	{
		healthLabel.text = PixelData.wizardHealth.ToString();
		m_health = PixelData.wizardHealth;
	}

	void OnDeathsChanged()
	{
		deathsLabel.text = PixelData.deaths.ToString();
		m_deaths = PixelData.deaths;
	}

	void OnCoinsChanged()
	{
		coinsLabel.text = PixelData.coins.ToString();
		m_coins = PixelData.coins;			
	}	
}
