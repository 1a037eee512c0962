/*
 * Holds ten achievement id strings. GPGSSaveData maps boss counts 0 through 9 onto them in field
 * order, creating a fresh instance for each lookup.
 */
using UnityEngine;

public class Achievements
{
    public string helgaHufflepuff_01 = "ACHIEVEMENT_ID_01";
    public string godricGryffindoor_02 = "ACHIEVEMENT_ID_02";
    public string albusDumbledore_03 = "ACHIEVEMENT_ID_03";
    public string harryPotter_04 = "ACHIEVEMENT_ID_04";
    public string rowenaRavenclaw_05 = "ACHIEVEMENT_ID_05";
    public string salazarSlytherin_06 = "ACHIEVEMENT_ID_06";
    public string bertieBott_07 = "ACHIEVEMENT_ID_07";
    public string carlottaPinkstone_08 = "ACHIEVEMENT_ID_08";
    public string herpoTheFoul_09 = "ACHIEVEMENT_ID_09";
    public string montagueKnightley_10 = "ACHIEVEMENT_ID_10";
}
