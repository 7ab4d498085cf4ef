/*
 * Extension methods on ObserverType that link an observer kind to its ObserverAttribute entry and
 * to the component that plays it. GetAttribute searches the ObserverAattributes singleton for the
 * entry tagged with the given type. AddObserverBase attaches the class chosen for that type to a
 * GameObject and returns it through the common DateGameObserverBase type, so callers never name
 * the concrete class.
 */
using UnityEngine;

public static class DateGameObserverTypeExcention
{
    /// <summary>
    /// Looks the type up with a predicate on the ObserverAattributes singleton; what comes back
    /// when no entry matches depends on that collection's Find.
    /// </summary>
    public static ObserverAttribute GetAttribute(this ObserverType pType)
    {
        return ObserverAattributes.Instance.Find(delegate (ObserverAttribute item)
           {
               return item.type == pType;
           });
    }

    /// <summary>
    /// Adds a new component on every call, even when pGO already carries one of the same class, so
    /// calling it twice leaves two observer components on pGO. Several enum names map to
    /// differently named classes, for example Girl_CheerLeader to DateGameObserverGirlGym and
    /// Move_OldLady to DateGameObserverWalkCrutch, so search this switch rather than guessing a
    /// class from the enum name.
    /// </summary>
    public static DateGameObserverBase AddObserverBase(this ObserverType pType,GameObject pGO)
    {
        DateGameObserverBase observer = null;
        switch (pType)
        {
            // Boy_Stand_PlayPhone and the default branch both produce DateGameObserverCallingMan.
            case ObserverType.Boy_Stand_PlayPhone:
                observer = pGO.AddComponent<DateGameObserverCallingMan>();
                break;
            case ObserverType.Girl_Stand_Wine:
                observer = pGO.AddComponent<DateGameObserverCheersWoman>();
                break;
            // The four Move_ values map to Walk classes: Move_Girl_Wine to WalkWoman, Move_OldLady
            // to WalkCrutch, Move_Boy to WalkBoy and Move_Girl to WalkGirl.
            case ObserverType.Move_Girl_Wine:
                observer = pGO.AddComponent<DateGameObserverWalkWoman>();
                break;
            case ObserverType.Girl_Seat_PlayPhone:
                observer = pGO.AddComponent<DateGameObserverGirlSeatPlayPhone>();
                break;
            case ObserverType.Boy_Seat_PlayPhone:
                observer = pGO.AddComponent<DateGameObserverBoySeatPlayPhone>();
                break;
            case ObserverType.Boy_ReadBook:
                observer = pGO.AddComponent<DateGameObserverBoySeatReadBook>();
                break;
            case ObserverType.Girl_Coffee:
                observer = pGO.AddComponent<DateGameObserverGirlCoffee>();
                break;
            case ObserverType.Girl_Popcorn:
                observer = pGO.AddComponent<DateGameObserverGirlPopcorn>();
                break;
            case ObserverType.Girl_Sleep:
                observer = pGO.AddComponent<DateGameObserverGirlSleep>();
                break;
            case ObserverType.Boy_Pizza:
                observer = pGO.AddComponent<DateGameObserverBoyEat>();
                break;
            case ObserverType.Girl_CheerLeader:
                observer = pGO.AddComponent<DateGameObserverGirlGym>();
                break;
            case ObserverType.Boy_Cabinet:
                observer = pGO.AddComponent<DateGameObserverBoyCabinet>();
                break;
            case ObserverType.Move_OldLady:
                observer = pGO.AddComponent<DateGameObserverWalkCrutch>();
                break;
            case ObserverType.Girl_HuLaQuan:
                observer = pGO.AddComponent<DateGameObserverGirlHuLaQuan>();
                break;
            case ObserverType.Fat_Boy:
                observer = pGO.AddComponent<DateGameObserverBoyFat>();
                break;
            case ObserverType.Storng_Boy:
                observer = pGO.AddComponent<DateGameObserverBoyStrong>();
                break;
            case ObserverType.Girl_Stand_PlayPhone:
                observer = pGO.AddComponent<DateGameObserverGirlStandPlayPhone>();
                break;
            case ObserverType.Girl_IceCream:
                observer = pGO.AddComponent<DateGameObserverGirlEatIceCream>();
                break;
            case ObserverType.OldLady_Coffee:
                observer = pGO.AddComponent<DateGameObserverWomanCoffee>();
                break;
            case ObserverType.OldLady_ReadBook:
                observer = pGO.AddComponent<DateGameObserverWomanReadBook>();
                break;
            case ObserverType.Woman_Juice:
                observer = pGO.AddComponent<DateGameObserverWomanJuice>();
                break;
            case ObserverType.Police_Shop:
                observer = pGO.AddComponent<DateGameObserverPoliceInShop>();
                break;
            case ObserverType.Police_Sleep:
                observer = pGO.AddComponent<DateGameObserverPoliceSleep>();
                break;
            // Each of the eight Talk_ values maps to its own class, so Talk_Boy01_Girl01 and
            // Talk_Girl01_Boy01 get different components, DateGameObserverTalkBoyGirl and
            // DateGameObserverTalkGirlBoy.
            case ObserverType.Talk_Waiter_Boy01:
                observer = pGO.AddComponent<DateGameObserverTalkWaiterBoy>();
                break;
            case ObserverType.Talk_Waiter_Girl01:
                observer = pGO.AddComponent<DateGameObserverTalkWaiterGirl>();
                break;
            case ObserverType.Talk_Boy01_Boy01:
                observer = pGO.AddComponent<DateGameObserverTalkBoyBoy>();
                break;
            case ObserverType.Talk_Boy01_Girl01:
                observer = pGO.AddComponent<DateGameObserverTalkBoyGirl>();
                break;
            case ObserverType.Talk_Girl01Bag_Girl01:
                observer = pGO.AddComponent<DateGameObserverTalkGirlBagGirl>();
                break;
            case ObserverType.Talk_Girl01Bag_Boy01:
                observer = pGO.AddComponent<DateGameObserverTalkGirlBagBoy>();
                break;
            case ObserverType.Talk_Girl01_Girl01:
                observer = pGO.AddComponent<DateGameObserverTalkGirlGirl>();
                break;
            case ObserverType.Talk_Girl01_Boy01:
                observer = pGO.AddComponent<DateGameObserverTalkGirlBoy>();
                break;
            case ObserverType.Move_Boy:
                observer = pGO.AddComponent<DateGameObserverWalkBoy>();
                break;
            case ObserverType.Move_Girl:
                observer = pGO.AddComponent<DateGameObserverWalkGirl>();
                break;
            // Any value without its own case, including any value added to ObserverType without a
            // matching case, gets DateGameObserverCallingMan with no error; add a case here
            // whenever a type is added.
            default:
                observer = pGO.AddComponent<DateGameObserverCallingMan>();
                break;
        }
        return observer;
    }
}
