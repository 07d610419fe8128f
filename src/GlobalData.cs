/*
 * Keeps static state shared across the program, including an untyped response queue and three
 * GameTimeObject instances created at type initialization, so those stay non-null unless
 * reassigned.
 */
using Assets.Script.PopularGame.DataModel;
using System.Collections;
using System.Collections.Generic;

public class GlobalData
{
    public static NewGameModel newGame;
    public static MatchManager matchManager;
    public static Queue ListRespone = new Queue();
    public static EventCellCompoment EventCell;
    public static TopCellComponent TopCell;
    //-----------------TIME SERVER-------------------------------
    public static GameTimeObject XocDiaTime = new GameTimeObject();
    public static GameTimeObject BauCuaTime = new GameTimeObject();
    public static GameTimeObject TaiXiuTime = new GameTimeObject();
}
