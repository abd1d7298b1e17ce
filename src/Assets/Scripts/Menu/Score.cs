/*
 * Stores per-level best times and swipe counts under "recordtime" + level and "totalswipes" +
 * level keys, and overall progress under "levelcompleted", all in PlayerPrefs.
 */
using UnityEngine;

public class Score : MonoBehaviour
{
    public void setTotalSwipes(int totalSwipes,int level)
    {
        // A stored 0 counts as unset and accepts any value. A stored 12 accepts 9 and ignores 15.
        if (totalSwipes < PlayerPrefs.GetInt("totalswipes" + level) || PlayerPrefs.GetInt("totalswipes"+level) == 0)
        {
            PlayerPrefs.SetInt("totalswipes" + level, totalSwipes);
        }
    }
    public void setLevelHasBeenCompleted(bool _completion,int Level)
    {
        // Passing false writes Level unconditionally; passing true only raises the stored value.
        if (!_completion || Level > PlayerPrefs.GetInt("levelcompleted"))
            PlayerPrefs.SetInt("levelcompleted", Level);
    }
    public void setRecordTime(float _recordTime,int Level)
    {
        if (_recordTime < PlayerPrefs.GetFloat("recordtime" + Level) || PlayerPrefs.GetFloat("recordtime" +Level) == 0)
        {
            PlayerPrefs.SetFloat("recordtime" + Level, _recordTime);
        }
    }

    public int getTotalSwipes(int level)
    {
        return PlayerPrefs.GetInt("totalswipes" + level);
    }
    public int getLevelHasBeenCompleted(int Level)
    {
        return PlayerPrefs.GetInt("levelcompleted");
    }
    public float getRecordTime(int Level)
    {
       return PlayerPrefs.GetFloat("recordtime" + Level);
    }
}
