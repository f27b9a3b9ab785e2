/*
 * A lazily created singleton that wraps PlayerPrefs keys for music, rating prompt state, menu
 * visit count, high score, helper counts, guide flags, language, experience and a saved board. The
 * default values passed to the getters define the first-run state: music on, rate state 1, 4
 * ChangeColor helpers and 0 of each other helper. To save a board, SaveMap writes indexed big-ball
 * and small-ball keys plus the score. Separately, SetStatePlayContinue(true) marks that a save
 * exists. LoadBallBig and LoadBallSmall read the indexed keys back and delete them, and
 * LoadBallBig also clears the continue flag, so a save can be loaded only once.
 */
using UnityEngine;
using System.Collections.Generic;

public class ManagerPlayerPref{

    private static ManagerPlayerPref instance = null;

    private ManagerPlayerPref(){}

    public static ManagerPlayerPref Instance
    {
        get
        {
            if(instance == null)
            {
                instance = new ManagerPlayerPref();
            }
            return instance;
        }
    }

    public void SetUpMusic(bool state)
    {
        if(state)
        {
            PlayerPrefs.SetInt("MUSIC", 1);
        }
        else
        {
            PlayerPrefs.SetInt("MUSIC", 0);
        }
    }
    // music = true || false
    public bool GetStateMusic()
    {
        // When the key is missing the value is 1, so music is on until it is turned off.
        int music = PlayerPrefs.GetInt("MUSIC", 1); 
        if(music == 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public void SetRateAppState(StateRateApp stateRateApp)
    {
        PlayerPrefs.SetInt("StateRateApp", (int)stateRateApp);
    }
    public int GetRateAppState()
    {
       // The stored int is the StateRateApp value. Before any choice has been made it reads as 1.
       return PlayerPrefs.GetInt("StateRateApp", 1);
    }

    public void SetNumberComeToMenu(int numberCome)
    {
        PlayerPrefs.SetInt("NumberComeToMenu", numberCome);
    }
    public int GetNumberComeToMenu()
    {
        return PlayerPrefs.GetInt("NumberComeToMenu",0);
    }

    public int GetHighScore()
    {
        return PlayerPrefs.GetInt("HIGH_SCORE", 0);
    }
    // set up scrore
    public void SetHighScore(int score)
    {
        PlayerPrefs.SetInt("HIGH_SCORE", score);
    }

    // get number helper whith type helper
    public int GetNumberHelper(TypeHelper typeHelper)
    {
        if(typeHelper == TypeHelper.ChangeColor)
        {
           // The key is the enum member's name. ChangeColor starts at 4 before anything is
           // written, and every other helper starts at 0.
           return PlayerPrefs.GetInt(typeHelper.ToString(), 4);
        }
        else 
        {
            return PlayerPrefs.GetInt(typeHelper.ToString(), 0);
        }
    }

    public void MinusNumberHelper(TypeHelper typeHelper)
    {
        int numberAfterMinus;
        if (typeHelper == TypeHelper.ChangeColor)
        {
            // Uses the same defaults as GetNumberHelper, so the first use of ChangeColor stores 3.
            // For another helper with nothing stored, it stores -1, because there is no lower
            // bound.
            numberAfterMinus = PlayerPrefs.GetInt(typeHelper.ToString(), 4) - 1;
        }
        else
        {
            numberAfterMinus = PlayerPrefs.GetInt(typeHelper.ToString(), 0) - 1;
        }
          PlayerPrefs.SetInt(typeHelper.ToString(), numberAfterMinus);
    }

    public void AddNumberHelper(TypeHelper typeHelper)
    {
        int numberAfterAdd;
        if (typeHelper == TypeHelper.ChangeColor)
        {
            numberAfterAdd = PlayerPrefs.GetInt(typeHelper.ToString(), 4) + 1;
        }
        else
        {
            numberAfterAdd = PlayerPrefs.GetInt(typeHelper.ToString(), 0) + 1;
        }
        PlayerPrefs.SetInt(typeHelper.ToString(), numberAfterAdd);
    }
    // if used return true else return false
    public bool IsUsedGuild(TypeGuild typeGuild)
    {
        // Guide flags use the enum member name as the key. Any nonzero value counts as used.
        int isUsed = PlayerPrefs.GetInt(typeGuild.ToString(), 0);//0 not used || 1 used
        if (isUsed == 0)
        {
            return false;
        }
        return true;
    }

    // turn on a guild
    public void MarkUsedGuild(TypeGuild typeGuild)
    {
        PlayerPrefs.SetInt(typeGuild.ToString(), 1);
    }

    public void SetUpLanguage(Language language)
    {
        PlayerPrefs.SetInt("LANGUAGE", (int)language);
    }

    public Language GetLanguage()
    {
        // No default is given, so an unset key reads as 0 cast to Language.
        return((Language)PlayerPrefs.GetInt("LANGUAGE"));
    }

    public int GetNumberExp()
    {
        return PlayerPrefs.GetInt("EXP", 0);
    }

   

    /// <summary>
    /// Adds to EXP instead of replacing it, so 50 stored plus 20 stores 70. It also sets
    /// SCORE_CURRENT to 0, so GetScoreCurrent reads 0 afterwards.
    /// </summary>
    public void SetNumberExp(int numberAdd)
    {
        PlayerPrefs.SetInt("SCORE_CURRENT", 0);
        int exp = PlayerPrefs.GetInt("EXP", 0) + numberAdd;
        PlayerPrefs.SetInt("EXP", exp);
    }

    public void SetStatePlayContinue(bool state)
    {
        if(state)
        {
            PlayerPrefs.SetInt("PLAY_CONTINUE", 1);
        }
        else
        {
            // True stores 1 and false stores StatePlay.NoSavedMap. The getter treats only
            // NoSavedMap, its default, as "no save".
            PlayerPrefs.SetInt("PLAY_CONTINUE", (int)StatePlay.NoSavedMap);
        }
    } 
    public bool GetStatePlayContinue()
    {
        int state = PlayerPrefs.GetInt("PLAY_CONTINUE", (int)StatePlay.NoSavedMap);
        if (state == (int)StatePlay.NoSavedMap)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Keys are built by appending the index, for example SAVE_BALL_BIG_POS0. Only the big-ball
    /// count is stored, and every item must have a Ball component in its children.
    /// </summary>
    public void SaveMap(List<GameObject> lsBallBig, List<GameObject> lsBallSmall, int scoreCurrent)
    {
        Ball script;
        for(int i = 0; i < lsBallBig.Count; i++)
        {
            script = lsBallBig[i].GetComponentInChildren<Ball>();
            PlayerPrefs.SetInt("SAVE_BALL_BIG_POS" + i, script.GetPosition());
            PlayerPrefs.SetInt("SAVE_BALL_BIG_COLOR" + i, script.GetTypeBall());
        }
        PlayerPrefs.SetInt("SAVE_BALL_BIG_NUMBER", lsBallBig.Count);

        PlayerPrefs.SetInt("SCORE_CURRENT", scoreCurrent);

        for (int i = 0; i < lsBallSmall.Count; i++)
        {
            script = lsBallSmall[i].GetComponentInChildren<Ball>();
            PlayerPrefs.SetInt("SAVE_BALL_SMALL_POS" + i, script.GetPosition());
            PlayerPrefs.SetInt("SAVE_BALL_SMALL_COLOR" + i, script.GetTypeBall());
        }
    }

    public List<AttributeBall> LoadBallBig()
    {
        List<AttributeBall> ls = new List<AttributeBall>();
        int position, color;
        // The default of -1 makes the loop run zero times when nothing is saved, giving an empty
        // list. The continue flag is still cleared.
        int numberBallBig = PlayerPrefs.GetInt("SAVE_BALL_BIG_NUMBER", -1);
        for (int i = 0; i < numberBallBig; i++)
        {
            position = PlayerPrefs.GetInt("SAVE_BALL_BIG_POS" + i);
            color = PlayerPrefs.GetInt("SAVE_BALL_BIG_COLOR" + i);
            ls.Add(new AttributeBall(position, color));
            PlayerPrefs.DeleteKey("SAVE_BALL_BIG_POS" + i);
            PlayerPrefs.DeleteKey("SAVE_BALL_BIG_COLOR" + i);
        }
        PlayerPrefs.SetInt("PLAY_CONTINUE", (int)StatePlay.NoSavedMap);
        PlayerPrefs.DeleteKey("SAVE_BALL_BIG_NUMBER");

        return ls;
    }

    public List<AttributeBall> LoadBallSmall()
    {
        List<AttributeBall> ls = new List<AttributeBall>();
        int position, color;
        // Always reads three entries. Keys that were never written read as 0.
        for (int i = 0; i < 3; i++)
        {
            position = PlayerPrefs.GetInt("SAVE_BALL_SMALL_POS" + i);
            color = PlayerPrefs.GetInt("SAVE_BALL_SMALL_COLOR" + i);
            ls.Add(new AttributeBall(position, color));
            PlayerPrefs.DeleteKey("SAVE_BALL_SMALL_POS" + i);
            PlayerPrefs.DeleteKey("SAVE_BALL_SMALL_COLOR" + i);
        }
        return ls;
    }

    public int GetScoreCurrent()
    {
        return PlayerPrefs.GetInt("SCORE_CURRENT",0);
    }

}
