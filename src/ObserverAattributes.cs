/*
 * A lazily built catalog of bystander setups for the date-game scenes. The first read of Instance
 * creates the single shared object and calls Init, which fills Data with 32 fixed
 * ObserverAttribute records, each pairing an observer type with a move style, a facing direction,
 * a flag, the scene IDs it may appear in and, for some, an action. Callers then query it with
 * predicates through Find and FindAll; nothing in the class adds or removes records afterwards.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZenmeNia;
using Game;

public class ObserverAattributes
{
    /// <summary>
    /// Null until Init runs; only the Instance getter calls Init, so Find and FindAll rely on the
    /// object having come from Instance.
    /// </summary>
    private List<ObserverAttribute> Data;

    public ObserverAattributes()
    {
    }
    /// <summary>
    /// Backing field for the shared instance, created on first access.
    /// </summary>
    static ObserverAattributes _Data = null;

    public static ObserverAattributes Instance
    {
        get
        {
            if (_Data == null)
            {
                _Data = new ObserverAattributes();
                _Data.Init();
            }
            return _Data;
        }
    }
    // 查找路人类型
    public ObserverAttribute Find(Predicate<ObserverAttribute> pPredicate)
    {
        // Data keeps Init's insertion order, so Find returns the earliest match: a predicate
        // accepting any Restaurant record yields Talk_Boy01_Boy01. It returns null when nothing
        // matches.
        return Data.Find(pPredicate);
    }
    public List<ObserverAttribute> FindAll(Predicate<ObserverAttribute> pPredicate)
    {
        // Returns a new list of every match, empty rather than null when none match; for the
        // Cinema scene it holds three records.
        return Data.FindAll(pPredicate);
    }
    private void Init()
    {
        Data = new List<ObserverAttribute>();

        // One variable is reused; each record is added to Data before the variable points at the
        // next new object, so every entry stays distinct.
        ObserverAttribute attritbue = null;
        
        // The first eight records are two-person talk pairs, all standing, facing left, with the
        // flag true and the Talk action.
        attritbue = new ObserverAttribute(ObserverType.Talk_Boy01_Boy01, DateGameMove.Stand, DateGameDir.Left, true);
        attritbue.AddSceneIDs(
            TallenorSceneID.DateGame_Nightclub,
            TallenorSceneID.DateGame_Park,
            TallenorSceneID.DateGame_Restaurant,
            TallenorSceneID.DateGame_School,
            TallenorSceneID.DateGame_GYM,
            TallenorSceneID.DateGame_Shopping
        );
        attritbue.action = ObserverAction.Talk;
        Data.Add(attritbue);

        attritbue = new ObserverAttribute(ObserverType.Talk_Boy01_Girl01, DateGameMove.Stand, DateGameDir.Left, true);
        attritbue.AddSceneIDs(
            TallenorSceneID.DateGame_Nightclub,
            TallenorSceneID.DateGame_Park,
            TallenorSceneID.DateGame_Restaurant,
            TallenorSceneID.DateGame_School,
            TallenorSceneID.DateGame_GYM,
            TallenorSceneID.DateGame_Shopping
        );
        attritbue.action = ObserverAction.Talk;
        Data.Add(attritbue);

        // The waiter pairs are limited to the restaurant.
        attritbue = new ObserverAttribute(ObserverType.Talk_Waiter_Boy01, DateGameMove.Stand, DateGameDir.Left, true);
        attritbue.AddSceneIDs(
            TallenorSceneID.DateGame_Restaurant
        );
        attritbue.action = ObserverAction.Talk;
        Data.Add(attritbue);

        attritbue = new ObserverAttribute(ObserverType.Talk_Waiter_Girl01, DateGameMove.Stand, DateGameDir.Left, true);
        attritbue.AddSceneIDs(
            TallenorSceneID.DateGame_Restaurant
        );
        attritbue.action = ObserverAction.Talk;
        Data.Add(attritbue);

        attritbue = new ObserverAttribute(ObserverType.Talk_Girl01_Boy01, DateGameMove.Stand, DateGameDir.Left, true);
        attritbue.AddSceneIDs(
            TallenorSceneID.DateGame_Nightclub,
            TallenorSceneID.DateGame_Park,
            TallenorSceneID.DateGame_Restaurant,
            TallenorSceneID.DateGame_School,
            TallenorSceneID.DateGame_GYM,
            TallenorSceneID.DateGame_Shopping
        );
        attritbue.action = ObserverAction.Talk;
        Data.Add(attritbue);

        attritbue = new ObserverAttribute(ObserverType.Talk_Girl01_Girl01, DateGameMove.Stand, DateGameDir.Left, true);
        attritbue.AddSceneIDs(
            TallenorSceneID.DateGame_Nightclub,
            TallenorSceneID.DateGame_Park,
            TallenorSceneID.DateGame_Restaurant,
            TallenorSceneID.DateGame_School,
            TallenorSceneID.DateGame_GYM,
            TallenorSceneID.DateGame_Shopping
        );
        attritbue.action = ObserverAction.Talk;
        Data.Add(attritbue);

        // The bag-carrying pairs appear only in the shopping scene.
        attritbue = new ObserverAttribute(ObserverType.Talk_Girl01Bag_Boy01, DateGameMove.Stand, DateGameDir.Left, true);
        attritbue.AddSceneIDs(
            TallenorSceneID.DateGame_Shopping
        );
        attritbue.action = ObserverAction.Talk;
        Data.Add(attritbue);

        attritbue = new ObserverAttribute(ObserverType.Talk_Girl01Bag_Girl01, DateGameMove.Stand, DateGameDir.Left, true);
        attritbue.AddSceneIDs(
            TallenorSceneID.DateGame_Shopping
        );
        attritbue.action = ObserverAction.Talk;
        Data.Add(attritbue);

        // Four phone records follow with the PlayPhone action; the two standing ones cover the
        // same six scenes as the general talk pairs, while the seated ones reach the cinema or
        // home.
        attritbue = new ObserverAttribute(ObserverType.Boy_Stand_PlayPhone, DateGameMove.Stand, DateGameDir.Left, true);
        attritbue.AddSceneIDs(
            TallenorSceneID.DateGame_Nightclub,
            TallenorSceneID.DateGame_Park,
            TallenorSceneID.DateGame_Restaurant,
            TallenorSceneID.DateGame_School,
            TallenorSceneID.DateGame_GYM,
            TallenorSceneID.DateGame_Shopping
        );
        attritbue.action = ObserverAction.PlayPhone;
        Data.Add(attritbue);

        attritbue = new ObserverAttribute(ObserverType.Girl_Stand_PlayPhone, DateGameMove.Stand, DateGameDir.Right, true);
        attritbue.AddSceneIDs(
            TallenorSceneID.DateGame_Nightclub,
            TallenorSceneID.DateGame_Park,
            TallenorSceneID.DateGame_Restaurant,
            TallenorSceneID.DateGame_School,
            TallenorSceneID.DateGame_GYM,
            TallenorSceneID.DateGame_Shopping
        );
        attritbue.action = ObserverAction.PlayPhone;
        Data.Add(attritbue);

        attritbue = new ObserverAttribute(ObserverType.Boy_Seat_PlayPhone, DateGameMove.Seat, DateGameDir.Right, true);
        attritbue.AddSceneIDs(
            TallenorSceneID.DateGame_Park,
            TallenorSceneID.DateGame_Cinema,
            TallenorSceneID.DateGame_Home
        );
        attritbue.action = ObserverAction.PlayPhone;
        Data.Add(attritbue);

        attritbue = new ObserverAttribute(ObserverType.Girl_Seat_PlayPhone, DateGameMove.Seat, DateGameDir.Left, true);
        attritbue.AddSceneIDs(
            TallenorSceneID.DateGame_Park,
            TallenorSceneID.DateGame_Restaurant,
            TallenorSceneID.DateGame_Home
        );
        attritbue.action = ObserverAction.PlayPhone;
        Data.Add(attritbue);

        // From here on no action is assigned, so each remaining record keeps whatever action its
        // constructor leaves.
        attritbue = new ObserverAttribute(ObserverType.Girl_Stand_Wine, DateGameMove.Stand, DateGameDir.Right, true);
        attritbue.AddSceneIDs(
            TallenorSceneID.DateGame_Nightclub
        );
        Data.Add(attritbue);

        // All four Move records in the list face left and pass false as the flag.
        attritbue = new ObserverAttribute(ObserverType.Move_Girl_Wine, DateGameMove.Move, DateGameDir.Left, false);
        attritbue.AddSceneIDs(
            TallenorSceneID.DateGame_Nightclub
        );
        Data.Add(attritbue);

        attritbue = new ObserverAttribute(ObserverType.Boy_ReadBook, DateGameMove.Stand, DateGameDir.Right, false);
        attritbue.AddSceneIDs(
            TallenorSceneID.DateGame_Park
        );
        Data.Add(attritbue);

        // Appears in four scenes, the widest spread among records without an action.
        attritbue = new ObserverAttribute(ObserverType.Girl_IceCream, DateGameMove.Stand, DateGameDir.Left, true);
        attritbue.AddSceneIDs(
            TallenorSceneID.DateGame_Park,
            TallenorSceneID.DateGame_Restaurant,
            TallenorSceneID.DateGame_School,
            TallenorSceneID.DateGame_Shopping
        );
        Data.Add(attritbue);

        attritbue = new ObserverAttribute(ObserverType.Move_Boy, DateGameMove.Move, DateGameDir.Left, false);
        attritbue.AddSceneIDs(
            TallenorSceneID.DateGame_Park,
            TallenorSceneID.DateGame_Shopping
        );
        Data.Add(attritbue);

        attritbue = new ObserverAttribute(ObserverType.Move_Girl, DateGameMove.Move, DateGameDir.Left, false);
        attritbue.AddSceneIDs(
            TallenorSceneID.DateGame_Park,
            TallenorSceneID.DateGame_Shopping
        );
        Data.Add(attritbue);

        // Counting every record that lists it, the restaurant ends with thirteen candidates, the
        // same number as the park.
        attritbue = new ObserverAttribute(ObserverType.Boy_Pizza, DateGameMove.Seat, DateGameDir.Right, true);
        attritbue.AddSceneIDs(
            TallenorSceneID.DateGame_Restaurant
        );
        Data.Add(attritbue);

        attritbue = new ObserverAttribute(ObserverType.Girl_Coffee, DateGameMove.Seat, DateGameDir.Left, true);
        attritbue.AddSceneIDs(
            TallenorSceneID.DateGame_Restaurant
        );
        Data.Add(attritbue);

        attritbue = new ObserverAttribute(ObserverType.OldLady_Coffee, DateGameMove.Seat, DateGameDir.Right, true);
        attritbue.AddSceneIDs(
            TallenorSceneID.DateGame_Restaurant
        );
        Data.Add(attritbue);

        // The cinema's records are all seated; with the seated phone boy it has three candidates.
        attritbue = new ObserverAttribute(ObserverType.Girl_Popcorn, DateGameMove.Seat, DateGameDir.Right, true);
        attritbue.AddSceneIDs(
            TallenorSceneID.DateGame_Cinema
        );
        Data.Add(attritbue);

        attritbue = new ObserverAttribute(ObserverType.Police_Sleep, DateGameMove.Seat, DateGameDir.Right, true);
        attritbue.AddSceneIDs(
            TallenorSceneID.DateGame_Cinema
        );
        Data.Add(attritbue);

        attritbue = new ObserverAttribute(ObserverType.Girl_CheerLeader, DateGameMove.Stand, DateGameDir.Left, true);
        attritbue.AddSceneIDs(
            TallenorSceneID.DateGame_School
        );
        Data.Add(attritbue);

        // The only record using the Stand_School move.
        attritbue = new ObserverAttribute(ObserverType.Boy_Cabinet, DateGameMove.Stand_School, DateGameDir.Right, false);
        attritbue.AddSceneIDs(
            TallenorSceneID.DateGame_School
        );
        Data.Add(attritbue);

        attritbue = new ObserverAttribute(ObserverType.Move_OldLady, DateGameMove.Move, DateGameDir.Left, false);
        attritbue.AddSceneIDs(
            TallenorSceneID.DateGame_School
        );
        Data.Add(attritbue);

        // The GYM gets three records of its own on top of the four general talk pairs and two
        // standing phone records.
        attritbue = new ObserverAttribute(ObserverType.Girl_HuLaQuan, DateGameMove.Stand, DateGameDir.Left, true);
        attritbue.AddSceneIDs(
            TallenorSceneID.DateGame_GYM
            );
        Data.Add(attritbue);

        attritbue = new ObserverAttribute(ObserverType.Storng_Boy, DateGameMove.Stand, DateGameDir.Right, true);
        attritbue.AddSceneIDs(
            TallenorSceneID.DateGame_GYM
        );
        Data.Add(attritbue);

        attritbue = new ObserverAttribute(ObserverType.Fat_Boy, DateGameMove.Stand, DateGameDir.Right, true);
        attritbue.AddSceneIDs(
            TallenorSceneID.DateGame_GYM
        );
        Data.Add(attritbue);

        attritbue = new ObserverAttribute(ObserverType.OldLady_ReadBook, DateGameMove.Seat, DateGameDir.Right, true);
        attritbue.AddSceneIDs(
            TallenorSceneID.DateGame_Park,
            TallenorSceneID.DateGame_Home
        );
        Data.Add(attritbue);

        attritbue = new ObserverAttribute(ObserverType.Police_Shop, DateGameMove.Stand, DateGameDir.Right, true);
        attritbue.AddSceneIDs(
            TallenorSceneID.DateGame_Shopping
        );
        Data.Add(attritbue);

        // With the two seated phone records and OldLady_ReadBook, this gives the home scene four
        // candidates.
        attritbue = new ObserverAttribute(ObserverType.Girl_Sleep, DateGameMove.Seat, DateGameDir.Right, true);
        attritbue.AddSceneIDs(
            TallenorSceneID.DateGame_Home
        );
        Data.Add(attritbue);
    }
}
