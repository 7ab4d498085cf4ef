/*
 * Holds one category and the index that HomeServer.RandomHomeData draws for it.
 */
using UnityEngine;

public class GameCharacterHomeData {

    public HomeCategory category;

    public int index;

}
