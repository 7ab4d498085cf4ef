using System.Collections.Generic;
using ZenmeNia;

namespace Game
{
    /// <summary>
    /// The dress-up scene's tabs for girls and boys (the Hat tab also lists glasses, necklaces and
    /// earrings for girls; the boys' Glasses tab lists hats, necklaces and earrings), and the dress
    /// scene holder the items come from.
    /// </summary>
    public class CocoDressupData
    {
        public List<GameDressCategory> m_GirlCategories;
        public List<GameDressCategory> m_BoyCategories;

        public CocoDressupData()
        {
            m_GirlCategories = new List<GameDressCategory>
            {
                Girl(EDressupCategory.Tops, AnimationConfig.DU_TOP_PLAYER),
                Girl(EDressupCategory.Bottom, AnimationConfig.DU_BOTTOM_PLAYER),
                Girl(EDressupCategory.Dress, AnimationConfig.DU_POSE01_PLAYER),
                Girl(EDressupCategory.Socks, AnimationConfig.DU_POSE02_PLAYER),
                Girl(EDressupCategory.Shoes, AnimationConfig.DU_POSE03_PLAYER),
                Girl(EDressupCategory.Hat, AnimationConfig.DU_POSE02_PLAYER),
            };
            m_BoyCategories = new List<GameDressCategory>
            {
                Boy(EDressupCategory.Tops, AnimationConfig.DU_TOP_PLAYER01),
                Boy(EDressupCategory.Bottom, AnimationConfig.DU_OK_PLAYER01),
                Boy(EDressupCategory.Shoes, AnimationConfig.DU_SHOES_PLAYER01),
                Boy(EDressupCategory.Glasses, AnimationConfig.DU_OK_PLAYER01),
            };
        }

        static GameDressCategory Girl(EDressupCategory category, CCAnimationData anim)
        {
            return new GameDressCategory(category, "Sprite/dressup_category/" + GameDressupData.GetHolderKeyByRoleIdAndCategory(GameRoleID.Tallenor, category), anim, AnimationConfig.DU_OK_PLAYER01);
        }

        static GameDressCategory Boy(EDressupCategory category, CCAnimationData anim)
        {
            return new GameDressCategory(category, "Sprite/dressup_category/" + GameDressupData.GetHolderKeyByRoleIdAndCategory(GameRoleID.Mark, category), AnimationConfig.DU_POSE01_PLAYER, anim);
        }

        /// <summary>The dress scene holder key of a scene: every scene uses the common one.</summary>
        public string GetSceneID(TallenorSceneID sceneID)
        {
            return "common";
        }

        /// <summary>The girls' tab of a category (null when girls have no such tab).</summary>
        public GameDressCategory GetCategoryData(EDressupCategory category)
        {
            return m_GirlCategories.Find(c => c.m_category == category);
        }

        /// <summary>The boys' tab of a category (null when boys have no such tab).</summary>
        public GameDressCategory GetBoyCategoryData(EDressupCategory category)
        {
            return m_BoyCategories.Find(c => c.m_category == category);
        }
    }
}
