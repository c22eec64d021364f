/*
 * Static helpers over PlayerPrefs for the sound switch, the current icon id and per-icon unlock
 * flags. Each getter supplies a default when its key has never been written.
 */
using UnityEngine;


// 游戏数据存储 




public static class GameData
{
    public static string GetSoundKey()
    {
        return "sound";
    }
    public static int GetSoundState()
    {
        // Defaults to 1 when no sound value has been saved.
        return PlayerPrefs.GetInt(GetSoundKey(), 1);
    }
    public static string GetCurIconIdKey()
    {
        return "curIconId";
    }

    public static int GetCurIconId()
    {
        return PlayerPrefs.GetInt(GetCurIconIdKey(),0);
    }
    public static void SetCurIconId(int iconid)
    {
        PlayerPrefs.SetInt(GetCurIconIdKey(), iconid);
    }
    public static string GetIconKey(int iconId)
    {
        return "icon"+iconId;
    }
    /// <summary>
    /// Reads key "icon"+id with default 0; for example, id 5 reads "icon5". Ids 0 and 1 always
    /// report 1 (unlocked), whatever value is stored.
    /// </summary>
    public static int GetBgCellIsUnLock(int iconId)
    {
        int isunlock = 0;
        isunlock=PlayerPrefs.GetInt(GetIconKey(iconId), 0);
        if (iconId == 0 || iconId == 1)
            isunlock = 1;
        return isunlock;
    }
    public static void SetBgCellIsUnLock(int iconId,int state)
    {
        PlayerPrefs.SetInt(GetIconKey(iconId), state);
    }
   
    // 设置声音开关状态
    public static void SetSoundState(int type)
    {
        PlayerPrefs.SetInt(GetSoundKey(), type);
    }
}
