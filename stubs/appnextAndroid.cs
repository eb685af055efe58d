// Stand-in for the ad network's Android plugin: an ad service, so it shows no ad and prints
// each call instead.
using System;

public static class appnextAndroid
{
    public static void init(string appId) { Console.WriteLine("appnext: init"); }
    public static void addMoreGamesRight() { Console.WriteLine("appnext: addMoreGamesRight"); }
    public static void showMoreGames() { Console.WriteLine("appnext: showMoreGames"); }
    public static void showPopup() { Console.WriteLine("appnext: showPopup"); }
    public static void hideMoreGames() { Console.WriteLine("appnext: hideMoreGames"); }
    public static void cancelPopup() { Console.WriteLine("appnext: cancelPopup"); }
}
