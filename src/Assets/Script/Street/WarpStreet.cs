/*
 * A warp point that shows a prompt while the player stands in it and loads the configured scene
 * when an Attack-tagged object enters.
 */
namespace Assets.Script.Street
{
    using UnityEngine;
    using UnityEngine.SceneManagement;

    public class WarpStreet : MonoBehaviour
    {
        [SerializeField]
        private GameObject _imageWarp;

        [SerializeField]
        private string _loadScene;

        private void OnTriggerEnter2D(Collider2D collision)
        {
            if (collision.gameObject.tag.Contains("Player"))
            {
                this._imageWarp.SetActive(true);
            }

            if (collision.gameObject.tag.Contains("Attack"))
            {
                // The static flag is set before loading so it keeps its value into the next scene,
                // since static fields survive scene loads.
                GameController.RespHomeOrStreet = true;
                SceneManager.LoadScene(this._loadScene);
            }
        }

        private void OnTriggerExit2D(Collider2D collision)
        {
            if (collision.gameObject.tag.Contains("Player"))
            {
                this._imageWarp.SetActive(false);
            }
        }
    }

}
