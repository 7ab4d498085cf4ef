using Game;
using UnityEngine;
using UnityEngine.UI;
using ZenmeNia;

// The engine's part of loading the dress-up, makeup, hair-salon, nail and spa scenes: the objects each scene
// holds, with the serialized fields set as the engine's loader sets them (the managers create the roles,
// buttons and lists they load). Scenes.Load uses it; the tests load the same scenes through it.
public static class SalonScenes
{
    /// <summary>Composes the scene of this name; false for a scene that is not one of these.</summary>
    public static bool Load(string sceneName)
    {
        switch (sceneName)
        {
            case "Dressup": Dressup(); return true;
            case "Makeup": Makeup(false); return true;
            case "HairSalon": Makeup(true); return true;
            case "Nail": Nail(); return true;
            case "Spa": Spa(); return true;
        }
        return false;
    }

    static void Dressup()
    {
        MainCamera();
        GameObject root = Root("Dressup");
        CocoDressupUIControl ui = root.AddComponent<CocoDressupUIControl>();
        GameDressupSceneManage scene = root.AddComponent<GameDressupSceneManage>();
        GameObject categories = Child(root, "CategoryScroll");
        Child(categories, "Grid").AddComponent<GridLayoutGroup>();
        Set(ui, "m_CategoryScroll", categories.transform);
        Set(ui, "m_ItemScroll", Scroll(root, "ItemScroll"));
        Set(scene, "m_DressupBG1", Child(root, "Background").AddComponent<Image>());
        Set(scene, "m_UICollider", Child(root, "UIArea").AddComponent<BoxCollider>());
        scene.nextButton = Child(root, "ButtonNext");
        Set(scene, "m_BackButtonImage", Child(root, "ButtonBack").AddComponent<Image>());
        root.SetActive(true);
    }

    /// <summary>The makeup scene, or the hair salon (its own UI, control and manager over the same layout).</summary>
    static void Makeup(bool hairSalon)
    {
        MainCamera();
        GameObject root = Root(hairSalon ? "HairSalon" : "Makeup");
        Component ui = hairSalon ? (Component)root.AddComponent<HairSalonUIControl>() : root.AddComponent<GameMakeupUIControl>();
        Component control = hairSalon ? (Component)root.AddComponent<HairSalonNewControl>() : root.AddComponent<MakeupNewControl>();
        Component scene = hairSalon ? (Component)root.AddComponent<HairSalonSceneManager>() : root.AddComponent<GameMakeupSceneManage>();
        GridLayoutGroup colors = Grid(root, "HairColors");
        Set(ui, hairSalon ? "m_HairSalonControl" : "m_MakeupControl", control);
        Set(ui, "CategotyGridGroup", Grid(Child(root, "Categories"), "Grid"));
        Set(ui, "ItemGridGroup", Grid(root, "Items"));
        Set(ui, "ItemHairColor", colors);
        Set(ui, "m_hairColorParent", colors.gameObject);
        Set(control, "m_UIControl", ui);
        Set(scene, "m_UIColliders", new Collider[] { Child(root, "UIArea").AddComponent<BoxCollider>() });
        ((GameGenericSceneBase)scene).nextButton = Child(root, "ButtonNext");
        // The head's default textures, which the scene puts back before repainting saved makeup.
        Set(scene, "m_HeadTexture", HeadTexture("girl_head"));
        Set(scene, "m_HeadDetailLayerGirl", HeadTexture("girl_head_detail"));
        Set(scene, "m_HeadDetailLayerBoy", HeadTexture("boy_head_detail"));
        Set(scene, "m_HeadUV2", HeadTexture("head_uv2"));
        Set(scene, "m_EyelashTexture", HeadTexture("girl_eyelash"));
        if (!hairSalon)
            Set(scene, "m_HeadTexture_boy", HeadTexture("boy_head"));
        root.SetActive(true);
    }

    static void Nail()
    {
        MainCamera();
        GameObject root = Root("Nail");
        NailUIControl ui = root.AddComponent<NailUIControl>();
        NailSceneManager scene = root.AddComponent<NailSceneManager>();
        Child(root, "Guide").AddComponent<NailGuideControl>();
        GameObject popup = Child(root, "TakePhotoPopup");
        TakePhotoPopup photoPopup = popup.AddComponent<TakePhotoPopup>();
        GameObject photo = Child(popup, "Photo");
        Set(photoPopup, "PhotoImage", photo.AddComponent<Image>());
        Set(photoPopup, "m_ScaleParent", photo);
        Button(popup, "Save");
        Button(root, "TakePhoto");
        Set(scene, "takePhotoPopup", photoPopup);
        Set(scene, "takeEffect", Child(root, "TakePhotoEffect").AddComponent<ParticleSystem>());
        Set(scene, "braceletsColliderRoot", Child(root, "BraceletsCollider").transform);
        scene.nextButton = Child(root, "ButtonNext");
        GameObject state = Child(root, "StateButton");
        state.AddComponent<Image>();
        Set(ui, "m_StateButton", state.AddComponent<NailStateButton>());
        Set(ui, "m_UICollider", Child(root, "UICollider"));
        Set(ui, "m_CategoryScroll", Scroll(root, "CategoryScroll"));
        Set(ui, "m_ItemScroll", Scroll(root, "ItemScroll"));
        // The camera's marks: near, where the scene puts the camera (NailSceneManager.initScene), before the hand
        // (the role model's fingers, 3 cm apart in x at (0, 0.75, 0.78)), far and work on the same line, and one
        // before each finger.
        Set(ui, "m_CameraFar", Mark(root, "CameraFar", new Vector3(-0.005f, 0.75f, 0.1f)));
        Set(ui, "m_CameraNear", Mark(root, "CameraNear", new Vector3(-0.005f, 0.75f, 0.33f)));
        Set(ui, "m_CameraWork", Mark(root, "CameraWork", new Vector3(-0.005f, 0.75f, 0.43f)));
        Transform[] fingers = new Transform[5];
        for (int i = 0; i < fingers.Length; i++)
            fingers[i] = Mark(root, "CameraFinger" + (i + 1), new Vector3(0.06f - 0.03f * i, 0.75f, 0.43f));
        Set(ui, "m_FingerNearTrans", fingers);
        Set(ui, "m_GuideManager", Child(root, "GuideManager").AddComponent<CCGuideManager>());
        Set(ui, "AbsPos", Child(root, "GuideStart").transform);
        root.SetActive(true);
    }

    static void Spa()
    {
        // Before the face (the role model's head), turned to it.
        MainCamera().transform.SetPositionAndRotation(new Vector3(0f, 1.08f, 0.6f), Quaternion.Euler(0f, 180f, 0f));
        GameObject root = Root("Spa");
        SpaCharacterControl character = Child(root, "Character").AddComponent<SpaCharacterControl>();
        Transform[] tips = new Transform[5];
        for (int i = 0; i < tips.Length; i++)
            tips[i] = Child(root, "Tip" + i).transform;
        Set(character, "tipTrans", tips);
        Set(character, "m_PimpleGuide", Child(root, "PimpleGuide").AddComponent<SpaGuide>());
        Set(character, "m_PouchGuide", Child(root, "PouchGuide").AddComponent<SpaGuide>());
        GameObject strip = Child(root, "Categories");
        SpaCategoryControl categories = strip.AddComponent<SpaCategoryControl>();
        Set(categories, "m_CategoryScroll", Scroll(strip, "CategoryScroll"));
        Set(categories, "m_PlantControl", SpaTools(strip));
        Set(categories, "m_UICollider", Child(strip, "UIArea").AddComponent<BoxCollider>());
        categories.m_NozzleView = Child(strip, "Nozzle").AddComponent<GameSpaNozzleItemView>();
        SpaSceneManager scene = root.AddComponent<SpaSceneManager>();
        Set(scene, "characterController", character);
        scene.nextButton = Child(root, "ButtonNext");
        root.SetActive(true);
    }

    static Texture2D HeadTexture(string name)
    {
        return Resources.Load<Texture2D>("Role/basic/textures/" + name);
    }

    /// <summary>A button named by its key: a click reaches the scene (or popup) as OnButtonClickWithButtonName.</summary>
    static void Button(GameObject parent, string key)
    {
        GameObject button = Child(parent, key);
        button.AddComponent<Image>();
        Set(button.AddComponent<CocoUINormalButton>(), "m_ButtonKey", key);
    }

    /// <summary>
    /// The spa's tools: one group a step under the plant (named after the step, shown while it is the step):
    /// the pimple needle and swab, the nose strip with its tray, the steamer, the eye patch, the concealer and the
    /// perfume; and, beside them, the steam particles.
    /// </summary>
    static SpaPlantControl SpaTools(GameObject strip)
    {
        GameObject tools = Child(strip, "Tools");
        GameObject pimple = Child(tools, SpaCategory.Pimple.ToString());
        Child(pimple, "Effect").AddComponent<ParticleSystem>();
        foreach (SpaCategory category in new[] { SpaCategory.Pimple, SpaCategory.PimpleSwab })
            Set(SpaTool<SpaPimpleButton>(pimple, category.ToString(), "m_Shadow"), "m_category", category);

        GameObject nosestrip = Child(tools, SpaCategory.Nosestrip.ToString());
        SpaNosestripControl strips = nosestrip.AddComponent<SpaNosestripControl>();
        strips.m_Guide = Child(nosestrip, "Guide");
        GameObject tray = Child(nosestrip, "Tray");
        tray.SetActive(false);
        Set(strips, "m_TrayPrefab", tray.AddComponent<SpaTrayView>());
        SpaTool<SpaNosestripButton>(nosestrip, "Strip", null);

        SpaSteamButton steamer = SpaTool<SpaSteamButton>(Child(tools, SpaCategory.Steam.ToString()), "Steamer", "m_Shadow");
        Set(steamer, "m_category", SpaCategory.Steam);
        Set(steamer, "m_IconImage", Child(steamer.gameObject, "Image").AddComponent<Image>());
        Set(steamer, "m_Progress", Child(Child(steamer.gameObject, "ProgressBar"), "Progress").AddComponent<Image>());
        Set(steamer, "m_ParticlePos", Child(steamer.gameObject, "Nozzle").transform);

        foreach (SpaCategory category in new[] { SpaCategory.Pouch, SpaCategory.Concealer, SpaCategory.Perfume })
            Set(SpaTool<SpaDragButton>(Child(tools, category.ToString()), category.ToString(), null), "m_ToolCategory", category);
        foreach (Transform group in tools.transform)
            group.gameObject.SetActive(false);
        GameObject steam = Child(strip, "SteamParticles");
        Set(steam.AddComponent<SpaParticleControl>(), "m_Steam", Child(steam, "Steam").AddComponent<ParticleSystem>());
        return tools.AddComponent<SpaPlantControl>();
    }

    /// <summary>A spa tool the finger drags onto the face: its icon (the point that touches) and, for some, its shadow.</summary>
    static T SpaTool<T>(GameObject group, string name, string shadowField) where T : SpaDragButton
    {
        GameObject tool = Child(group, name);
        tool.AddComponent<Image>();
        T button = tool.AddComponent<T>();
        Set(button, "m_Icon", Child(tool, "Icon").AddComponent<Image>());
        if (shadowField != null)
            Set(button, shadowField, Child(tool, "Shadow"));
        return button;
    }

    static Camera MainCamera()
    {
        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        return camera.AddComponent<Camera>();
    }

    /// <summary>A mark the camera moves to (looking along z).</summary>
    static Transform Mark(GameObject parent, string name, Vector3 position)
    {
        Transform mark = Child(parent, name).transform;
        mark.localPosition = position;
        return mark;
    }

    /// <summary>The scene's root, inactive while it is filled, as the loader wakes a scene's objects once they are all set.</summary>
    static GameObject Root(string name)
    {
        GameObject root = new GameObject(name);
        root.SetActive(false);
        return root;
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform, false);
        return child;
    }

    static GridLayoutGroup Grid(GameObject parent, string name)
    {
        GameObject grid = Child(parent, name);
        grid.AddComponent<RectTransform>();
        return grid.AddComponent<GridLayoutGroup>();
    }

    /// <summary>A scroll list: a ScrollRect whose content is a grid.</summary>
    static CocoScrollControl Scroll(GameObject parent, string name)
    {
        GameObject scroll = Child(parent, name);
        scroll.AddComponent<RectTransform>();
        scroll.AddComponent<ScrollRect>();
        Grid(scroll, "Grid");
        return scroll.AddComponent<CocoScrollControl>();
    }

    static void Set(object target, string field, object value)
    {
        EngineHost.SetSerializedField(target, field, value);
    }
}
