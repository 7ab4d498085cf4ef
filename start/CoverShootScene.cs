using Game;
using Game.CoverShoot;
using UnityEngine;
using UnityEngine.UI;
using ZenmeNia;

// The engine's part of loading the cover shoot: the objects the scene holds, with the serialized fields set as the
// engine's loader sets them (the manager loads the fans' or the judges' stage and each step's panel itself).
// Scenes.Load uses it; the tests load the same scene through it.
public static class CoverShootScene
{
    /// <summary>
    /// The CoverShoot scene (false for another): the studio (the main camera on its rig, the judges' spot, the set
    /// cleared once the photos are in), and the canvas drawn by the UI camera: the viewfinder, the three photo slots,
    /// the shot button with its counter on its own badge, the mission popup's place, the panels' backdrop and root,
    /// the sticker step's next button (hidden until the first sticker) and the flash.
    /// </summary>
    public static bool Load(string sceneName)
    {
        if (sceneName != "CoverShoot")
            return false;
        GameObject root = new GameObject("CoverShoot");
        root.SetActive(false);
        CoverShootSceneControl scene = root.AddComponent<CoverShootSceneControl>();

        Transform rig = Scenes.Part<Transform>("CameraRig", root.transform);
        Camera mainCamera = Scenes.Part<Camera>("Main Camera", rig);
        mainCamera.tag = "MainCamera";
        CoverShootCameraControl cameraControl = mainCamera.gameObject.AddComponent<CoverShootCameraControl>();
        MissionScenes.Set(cameraControl, "_cameraParent", rig);
        MissionScenes.Set(cameraControl, "m_CameraPos", new Vector3[3]);
        MissionScenes.Set(cameraControl, "m_CameraAngel", new Vector3[3]);
        MissionScenes.Set(scene, "_typeJudgesPos", Scenes.Part<Transform>("JudgesPos", root.transform));
        MissionScenes.Set(scene, "_3DSceneObject", new[] { Scenes.Part<Transform>("Studio", root.transform).gameObject });

        GameObject canvas = MissionScenes.Child(root, "Canvas");
        Canvas uiCanvas = canvas.AddComponent<Canvas>();
        uiCanvas.renderMode = RenderMode.ScreenSpaceCamera;
        uiCanvas.worldCamera = CocoMainController.UICamera;
        MissionScenes.Set(scene, "m_CameraEffect", MissionScenes.Child(canvas, "CameraEffect"));
        foreach (CoverPhotoID id in new[] { CoverPhotoID.CS_Cover_01, CoverPhotoID.CS_Cover_02, CoverPhotoID.CS_Cover_03 })
        {
            GameObject slot = MissionScenes.Child(canvas, id.ToString());
            CoverShootPhotoView view = slot.AddComponent<CoverShootPhotoView>();
            MissionScenes.Set(view, "m_PhotoID", id);
            GameObject selected = MissionScenes.Child(slot, "Selected");
            selected.SetActive(false);
            MissionScenes.Set(view, "m_Selected", selected);
            Image photo = MissionScenes.Child(slot, "Photo").AddComponent<Image>();
            photo.gameObject.SetActive(false);
            MissionScenes.Set(view, "m_Photo", photo);
            Scenes.Part<ParticleSystem>("Sparkle", slot.transform);
        }
        GameObject shot = MissionScenes.Child(canvas, "Shot");
        shot.AddComponent<Image>();
        MissionScenes.Key(shot, "takePhoto");
        MissionScenes.Set(scene, "m_ShotButton", shot);
        // The shots left: a text on its badge, which goes before the last shot.
        GameObject badge = MissionScenes.Child(canvas, "ShotCounter");
        badge.AddComponent<Image>();
        MissionScenes.Set(scene, "_shotCounter", MissionScenes.Child(badge, "Count").AddComponent<Text>());
        MissionScenes.Child(canvas, "MissionParent");
        MissionScenes.Set(scene, "_panelBg", MissionScenes.Child(canvas, "PanelBg").AddComponent<Image>());
        MissionScenes.Set(scene, "_uiParent", MissionScenes.Child(canvas, "Panels").transform);
        // The first sticker shows it (CoverShootSceneControl.AddStickerHandler); it goes on to the upload.
        scene.nextButton = MissionScenes.Child(canvas, "Next");
        scene.nextButton.AddComponent<Image>();
        MissionScenes.Key(scene.nextButton, "btnStickerNext");
        scene.nextButton.SetActive(false);
        Image flash = MissionScenes.Child(canvas, "Flash").AddComponent<Image>();
        flash.color = new Color(1, 1, 1, 0);
        MissionScenes.Set(scene, "m_Camera_White", flash.rectTransform);
        root.SetActive(true);
        return true;
    }
}
