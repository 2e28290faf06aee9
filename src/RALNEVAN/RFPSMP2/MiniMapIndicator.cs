/*
 * Attaches a minimap marker to a world object. Start builds a hidden UI Image of size
 * indicatorSize under the handler's indicator rect and registers this marker with MiniMapHandler.
 * On each frame the handler calls UpdateIndicator, which hands placement and visibility to
 * MiniMapHandler.UpdateIndicator and then clears the image's rotation. OnDestroy removes both the
 * image and the registration.
 */
using RALNEVAN.Generic;

using UnityEngine;
using UnityEngine.UI;

namespace RALNEVAN.RFPSMP2
{
    public class MiniMapIndicator : GenericIndicator
    {
        public Sprite indicatorTexture;

        public float indicatorSize = 22.0f;

        private MiniMapHandler miniMapHandler;

        private Image indicatorImage;

        void Start()
        {
            if(!indicatorTexture)
            {
                Debug.Log("WARNING: There is no indicator texture");
            }
            GameObject newImageGameObject = new GameObject("Indicator");

            newImageGameObject.AddComponent<Image>();

            this.miniMapHandler = MiniMapHandler.Singleton;

            // When no single handler is found in the scene, the new image and this whole object
            // are destroyed and registration is skipped.
            if (!this.miniMapHandler)
            {
                Destroy(newImageGameObject);
                Destroy(this.gameObject);
                return;
            }

            newImageGameObject.transform.SetParent(this.miniMapHandler.IndicatorsHandler.ActualRect);

            this.indicatorImage = newImageGameObject.GetComponent<Image>();
            this.indicatorImage.sprite = indicatorTexture;
            // Reset after parenting, because SetParent keeps the world position by default and
            // would leave arbitrary local values.
            this.indicatorImage.rectTransform.localPosition = Vector3.zero;
            this.indicatorImage.rectTransform.localScale = Vector3.one;
            this.indicatorImage.rectTransform.sizeDelta = new Vector2(this.indicatorSize, this.indicatorSize);

            // Starts hidden; the handler shows it once it passes the distance checks.
            this.indicatorImage.gameObject.SetActive(false);

            this.miniMapHandler = MiniMapHandler.Singleton;

            if (this.miniMapHandler)
            {
                this.miniMapHandler.indicatorList.Add(this);
            }
        }

        public UnityEngine.UI.Image Indicator
        {
            get
            {
                return this.indicatorImage;
            }
        }

        public void UpdateIndicator()
        {
            MiniMapHandler.Singleton.UpdateIndicator(this);

            // Cancels the map's yaw rotation so the sprite stays upright.
            this.indicatorImage.rectTransform.rotation = Quaternion.identity;
        }

        void OnDestroy()
        {
            if (this.indicatorImage)
            {
                Destroy(this.indicatorImage.gameObject);
            }
            if (this.miniMapHandler)
            {
                this.miniMapHandler.RemoveIndicator(this);
            }
        }

        public void ShowIndicator()
        {
            this.indicatorImage.gameObject.SetActive(true);
        }

        public Vector3 GetIndicatorPosition()
        {
			return this.gameObject.transform.position;
        }

        public void SetIndicatorLocalPosition(Vector3 pos)
        {
            this.indicatorImage.rectTransform.localPosition = pos;
        }

        public void HideIndicator(string zone)
        {
            this.indicatorImage.gameObject.SetActive(false);
        }

        /// <summary>
        /// Uses activeSelf, so this reports the image's own flag even when a parent is inactive.
        /// </summary>
        public bool IsIndicatorVisible()
        {
            return this.indicatorImage.gameObject.activeSelf;
        }
    }
}
