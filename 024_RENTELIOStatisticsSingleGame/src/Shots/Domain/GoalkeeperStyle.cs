/*
 * Goalkeeper stances with implicit values from 0, Stand being the default.
 */
namespace RENTELIO.Statistics.SingleGame.Shots.Domain
{
    public enum GoalkeeperStyle
    {
        Stand, Butterfly, OnePadLeft, OnePadRight, Laying 
    }
}
