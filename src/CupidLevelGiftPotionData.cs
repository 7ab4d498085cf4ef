/*
 * Describes a potion gift by marking itself as a potion when built and giving the base class fixed
 * answers: a bundled icon, the ID "potion", locked, not a dress, price zero.
 */
using ZenmeNia;
using UnityEngine;
using UnityEngine.UI;

public class CupidLevelGiftPotionData : CupidLevelGiftDataBase {
    public CupidLevelGiftPotionData() {
        m_giftType = EGiftType.Potion;
    }

    public override void         LoadIconImage(Image image) {
        if (image != null) {
            image.sprite = CocoLoad.InstantiateOrCreateAssets<Sprite>("icon_bounspotion");
            // Clearing the material removes any material left on a reused Image, so the sprite
            // draws with the default UI material.
            image.material = null;
        }
    }

    public override bool         IsUnlock() {
        return false;
    }

    public override string       GetID() {
        return "potion";
    }

    public override bool         IsCupidDress() {
        return false;
    }

    public override int             GetPrice() {
        return 0;
    }
}
