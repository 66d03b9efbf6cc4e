/*
 * Holds scene references and settings for a share image: a capture camera, a reference resolution,
 * job card text and images, title objects and a texture.
 */
using UnityEngine;
using ELNOVO.Global;
using ELNOVO.Manager;
using UnityEngine.UI;

namespace ELNOVO.Platform
{
	public class ShareManager : MonoBehaviour
	{
		public static ShareManager Inst;

        public Camera captureTargetCamera;
        /// <summary>
        /// The 750 by 1136 reference size is a portrait layout; the default base capture extent is
        /// 250 by 350.
        /// </summary>
        public float referenceWidth = 750f;
        public float referenceHeight = 1136f;
        private Vector2 _baseCaptureExtent = new Vector2(250f, 350f);

        public GameObject gImgParent;

        public Text tJobName;
        public Text tJobDescription;
        GameObject gJobImg;
        public GameObject gJobImg2;

        public GameObject[] gTitle;

        public Texture2D _tex;

        int iType;
        int iShareType;
	}
}
