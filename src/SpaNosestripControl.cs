/*
 * Runs the nose-strip step. Start wires the drag-end and move-end callbacks of each child
 * SpaNosestripButton and starts a blinking guide. A finished drag hides the plant control and
 * stops the guide. A finished move either spawns a tray and sends the button toward the tray's
 * first icon slot, or hides an existing tray and then dispatches the button's next signal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpaNosestripControl : MonoBehaviour {

    public GameObject m_Guide;
    Coroutine m_GuideCoroutine;

    List<SpaNosestripButton> buttons;
    SpaPlantControl m_PlantControl;
    [SerializeField]
    SpaTrayView m_TrayPrefab;
    SpaTrayView m_Tray;

    private void Start() {
        if (Game.GameGlobalData.IsIphoneX()) {
            var pos = m_Guide.transform.localPosition;
            pos.y -= 30;
            m_Guide.transform.localPosition = pos;
        }
        // The list is filled once here, and OnDestroy destroys these buttons along with the tray.
        buttons = new List<SpaNosestripButton>(GetComponentsInChildren<SpaNosestripButton>());
        foreach (var button in buttons) {
            button.OnDragEnd = HidePlant;
            button.OnMoveEnd = OnMoveEnd;
        }
        // The handle is kept so that StopsGuide can end the endless blink loop.
        m_GuideCoroutine = StartCoroutine(ShowGuide());
        m_PlantControl = GetComponentInParent<SpaPlantControl>();
        SpaData.CharacterControl.spaAnimtion.Play(SpaData.Instance.CA_Spa_Standby_Loop);
    }

    private void OnDestroy() {
        if (m_Tray != null) {
            Destroy(m_Tray.gameObject);
            m_Tray = null;
        }
        if (buttons != null) {
            foreach (var button in buttons) {
                if (button != null) {
                    Destroy(button.gameObject);
                }
            }
            buttons = null;
        }
    }

    private void HidePlant() {
        m_PlantControl.Hide();
        StopsGuide();
    }

    private void OnMoveEnd(SpaNosestripButton dragButton, bool inUsing) {
        if (inUsing) {
            var obj = Instantiate(m_TrayPrefab.gameObject);
            obj.transform.SetParent(m_PlantControl.transform.parent, false);
            m_Tray = obj.GetComponent<SpaTrayView>();
            m_Tray.Show(null);
            dragButton.PrepareRemove(m_Tray.GetIconPosTrans(0));
        } else if (m_Tray != null) {
            // The next step is signalled only after the tray finishes hiding; with no tray and
            // inUsing false, nothing is dispatched.
            m_Tray.Hide(() => {
                dragButton.m_NextSingal.Dispatch(SpaCategory.Nosestrip);
            });
        }
        SpaData.CharacterControl.EraseTextures(SpaCategory.Nosestrip);
    }

    private IEnumerator ShowGuide() {
        while (true) {
            // The guide shows for half a second, then hides for half a second.
            m_Guide.SetActive(!m_Guide.activeSelf);
            yield return new WaitForSeconds(0.5f);
        }
    }

    public void StopsGuide() {
        m_Guide.SetActive(false);
        if (m_GuideCoroutine != null) {
            StopCoroutine(m_GuideCoroutine);
            m_GuideCoroutine = null;
        }
    }
}
