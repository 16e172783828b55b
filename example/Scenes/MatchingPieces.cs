using mapscripts;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace KubePlayer
{
    /// <summary>A scene of its own for the matching pieces: image1..image4 in scrollistpanel (image1 and image2
    /// with matchingpos, image3 and image4 with matchingpos1), their targets image1c..image4c, and base. A click on a
    /// piece calls move; its event trigger calls moveobject while it is dragged and checkformatch where it is dropped.</summary>
    public static class MatchingPiecesScene
    {
        [Setup]
        static void Register()
        {
            Engine.RegisterScene("MatchingPieces", () =>
            {
                Kit.Camera();
                Transform canvas = Kit.Ui("Canvas").transform;
                Kit.Image("base", canvas, "base").transform.position = new Vector3(400, 300, 0);
                GameObject list = Kit.Ui("scrollistpanel", canvas);
                list.transform.position = new Vector3(400, 100, 0);
                for (int i = 1; i <= 4; i++)
                {
                    Kit.Image("image" + i + "c", canvas, "image" + i + "c").transform.position = new Vector3(i * 150, 600, 0);
                    Button piece = Kit.Button("image" + i, list.transform);
                    piece.GetComponent<Image>().sprite = Kit.Sprite("image" + i);
                    piece.transform.position = new Vector3(i * 150, 100, 0);
                    piece.gameObject.AddComponent<LayoutElement>();
                    if (i <= 2) piece.onClick.AddListener(piece.gameObject.AddComponent<matchingpos>().move);
                    else piece.onClick.AddListener(piece.gameObject.AddComponent<matchingpos1>().move);
                    piece.gameObject.AddComponent<PieceTrigger>();
                }
                Kit.Obj("gettingdown").AddComponent<gettingdown>();
            });
        }
    }

    /// <summary>The event trigger that the scene gives each piece: its Drag entry calls the piece's moveobject,
    /// its EndDrag entry its checkformatch.</summary>
    public sealed class PieceTrigger : MonoBehaviour, IDragHandler, IEndDragHandler
    {
        public void OnDrag(PointerEventData data) { gameObject.SendMessage("moveobject", null); }
        public void OnEndDrag(PointerEventData data) { gameObject.SendMessage("checkformatch", null); }
    }
}
