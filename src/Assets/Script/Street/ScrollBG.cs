/*
 * Scrolls a background RawImage horizontally to follow a player transform on every physics step.
 */
namespace Assets.Script.Street
{
    using UnityEngine;
    using UnityEngine.UI;

    public class ScrollBG : MonoBehaviour
    {
        private RawImage _rawImage;

        [SerializeField]
        private Transform _movePlayer;

        private void Start()
        {
            this._rawImage = this.GetComponent<RawImage>();
        }

        private void FixedUpdate()
        {
            this.ScrollBuilding(this._movePlayer);
        }

        private void ScrollBuilding(Transform movePlayer)
        {
            // Only x is used: a player at x = 250 sets the texture offset to 0.25.
            Vector2 offset = movePlayer.transform.position / 1000f;
            this._rawImage.uvRect = new Rect(offset.x, 0, 1, 1);
        }
    }
}
