using UnityEngine;

/// <summary>
/// Static PlayerPrefs helpers for sound and music switches and for the missile and cash balances.
/// For the switches, a stored 0 means on, so an unset key counts as on. The balance setters add a
/// signed delta to the stored value and clamp the result at zero.
/// </summary>
public static class Constants  {

	/// <summary>
	/// Returns true for 0 or a missing key, and false for any other stored value.
	/// </summary>
	public static bool isSoundOn()
    {
        if (PlayerPrefs.GetInt("sound", 0) == 0)
            return true;
        else
            return false;
    }
    public static bool isMusicOn()
    {
        if (PlayerPrefs.GetInt("music", 0) == 0)
            return true;
        else
            return false;
    }
    /// <summary>
    /// Pass 0 to turn music on and any other value to turn it off, matching isMusicOn.
    /// </summary>
    public static void setMusic(int val)
    {
        PlayerPrefs.SetInt("music", val);
    }
    public static void setSound(int val)
    {
        
        PlayerPrefs.SetInt("sound", val);


    }

    #region TOTAL MISILE
    public static int GetTotalMissile()
    {
        return PlayerPrefs.GetInt("TotalMissile", 3);
    }

    /// <summary>
    /// The argument is a delta, not a new total. With 1 stored, SetTotalMissile(-3) gives -2, which
    /// is clamped to 0. An unset key starts at 3.
    /// </summary>
    public static void SetTotalMissile(int val)
    {
        int TotalMissile = GetTotalMissile() + val;
        if (TotalMissile <= 0)
            TotalMissile = 0;
        PlayerPrefs.SetInt("TotalMissile", TotalMissile);
    }
    #endregion

    #region TOTAL CASH

    public static int GetTotalCash()
    {
        return PlayerPrefs.GetInt("TotalCash", 0);
    }

    public static void SetTotalCash(int val)
    {
        int totalCash = GetTotalCash() + val;
        if (totalCash <= 0)
            totalCash = 0;
        PlayerPrefs.SetInt("TotalCash", totalCash);
    }
    #endregion

    #region TOTAL SCORE

    public static int GetTotalScore()
    {
        return PlayerPrefs.GetInt("TotalCash", 0);
    }

    public static void SetTotalScore(int val)
    {
        int tScore = GetTotalScore() + val;
        if (tScore <= 0)
            tScore = 0;
    }
    #endregion

   

    /// <summary>
    /// Subtracts and floors at zero: with 50 cash, consuming 80 stores 0, not -30.
    /// </summary>
    public static void ConsumeTotalCash(int consumeCash)
    {
        int totalCash = GetTotalCash();
        int updateCash = totalCash - consumeCash;
        updateCash = (updateCash < 0) ? 0 : updateCash;


        PlayerPrefs.SetInt("TotalCash", updateCash);
        

    }
}
