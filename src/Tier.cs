using UnityEngine;

public class Tier
{
    /// <summary>
    /// Units start at zero, so current cost, time and profit equal the base values until units
    /// change. Only level 1 starts advertised.
    /// </summary>
    public Tier(int level, string name, long baseCost, float baseProductionTime, long baseProfit, 
                float costIncreasePerUnit, string description, long automatizerCost, long upgradeCost)
    {
        mLevel = level;
        mName = name;
        mDescription = description;
        mBaseCost = baseCost;
        mBaseProductionTime = baseProductionTime;
        mBaseProfit = baseProfit;
        mCostIncreasePerUnit = costIncreasePerUnit;
        
        mCurrentCost = mBaseCost;
        mCurrentProductionTime = mBaseProductionTime;
        mCurrentProfit = mBaseProfit;

        mHasAutomatizer = false;
        mHasX3Upgrade = false;

        mAutomatizerCost = automatizerCost;
        mUpgradeCost = upgradeCost;
        
        mUnits = 0;
        
        mKraken = false;
        mKrakenInterrupted = false;
        
        if( mLevel == 1 )
            mAdvertised = true;
    }
    
    // Returns whether this tier could be built for the provided CP amount.
    public bool canBuild(long currentCP)
    {
        // Having exactly the current cost is enough.
        if( currentCP >= mCurrentCost )
            return true;
        
        return false;
    }
    
    // Whenever we add a new unit, the rewards from the "unit count" effects change
    public void incrementUnits()
    {
        // The count goes first, since both updates read mUnits. Cost is not updated here;
        // increaseProductionCost does that.
        mUnits++;
        updateProfit();
        updateProductionTime();
    }
    
    public void increaseProductionCost()
    {
        recalculateCurrentCost();
    }

    public void recalculateCurrentCost()
    {
        mCurrentCost = mBaseCost;
        // Cost grows 15% per owned unit and is rounded up: base 10 with 2 units gives 13.225,
        // stored as 14. Starting from mBaseCost each time keeps repeated calls from compounding.
        float cost = mBaseCost;

        for (int i = 0; i < mUnits; i++)
            cost *= 1.15f;

        mCurrentCost = (long)Mathf.Ceil(cost);
    }

    public void updateProfit()
    {
        // Profit is linear in units, so zero units yield zero profit.
        mCurrentProfit = mBaseProfit * mUnits;
    }

    public void updateProductionTime()
    {
        mCurrentProductionTime = mBaseProductionTime;

        // Halves once per full 20 units: a base of 8 seconds with 45 units gives two halvings, so
        // 2 seconds.
        for (int halvings = mUnits / 20; halvings > 0; halvings--)
            mCurrentProductionTime /= 2;
    }
	
	public long GetProfit()
	{
		// The triple factor applies on read and is never stored in mCurrentProfit.
		if(mHasX3Upgrade)
		{
			return (mCurrentProfit * 3);
		}
		else
		{
			return mCurrentProfit;
		}
	}


    public int mUnits;

    public TierGUI mTierGUI;

    public  int mLevel{ get; private set;}
    public string mName{ get; private set;}
    // Base cost of the tier
    public long mBaseCost{ get; private set;}
    // Base eeconds it takes to produce the reward
    public float mBaseProductionTime{get; private set;}
    // Base CP reward for each produced item
    public long mBaseProfit{get; private set;}
    // Percentage increase in price per unit
    public float mCostIncreasePerUnit{get; private set;}

    // Current cost of the tier
    public long mCurrentCost{get; private set;}
    // Current production time of the tier (from unit count)
    public float mCurrentProductionTime{get; private set;}
    // Current CP reward of the tier (from unit count)
    public long mCurrentProfit{get; private set;}
    
    public bool mIsProducing;
    public float mRemainingTime;

    public bool mKraken;
    public bool mKrakenInterrupted;
    
    public bool mAdvertised;

    public string mDescription { get; set; }

    public long mAutomatizerCost { get; private set; }

    public long mUpgradeCost { get; private set; }

    public bool mHasAutomatizer { get; set; }

    public bool mHasX3Upgrade { get; set; }
}
