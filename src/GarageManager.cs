using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's cars, from the saved game.
/// </summary>
[System.Serializable]
public class GarageManager
{
    static private GarageManager mInstance;
    static public GarageManager Instance()
    {
        if (mInstance == null)
            mInstance = new GarageManager();
        return mInstance;
    }

    private List<IOwnCar> mListeners = new List<IOwnCar>();

    /// <summary>
    /// 0 when no car is selected.
    /// </summary>
    public virtual int GetSelectedCarId()
    {
        return PlayerPrefs.GetInt("SelectedCar", 0);
    }

    public virtual bool IsBuyCar(int carId)
    {
        return PlayerPrefs.GetInt("OwnCar_" + carId, 0) == 1;
    }

    public virtual void UnRegisterNotify(IOwnCar listener)
    {
        mListeners.Remove(listener);
    }
}
