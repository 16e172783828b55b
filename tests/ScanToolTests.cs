using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Kube.Tests
{
    public class ScanToolTests
    {
        static float ScaleX(string name) { return Play.Find(name).transform.localScale.x; }
        static float Fov() { return Play.Find("Main Camera").GetComponent<Camera>().fieldOfView; }
        static Material Skin() { return Play.Find("Body").GetComponent<SkinnedMeshRenderer>().sharedMaterial; }

        [Fact]
        public void HoldingZoomScalesTheModelAndTwoFingersPanThenZoomTheCamera()
        {
            using (var play = new Play())
            {
                play.Run("load ScanGame", "press ZoomOut", "wait 0.5", "release ZoomOut");
                Assert.InRange(ScaleX("ColourModel1"), 5f, 14f);
                play.Run("touch began 100 100 150 100", "touch moved 120 110 170 110");
                Assert.Equal(new Vector3(-0.2f, -0.1f, -10f), Play.Find("Main Camera").transform.position);
                play.Run("touch moved 100 100 500 100");
                Assert.True(Fov() < 60f);
            }
        }

        [Fact]
        public void ZoomStopsAtFifteenAndAtTheStartScaleAndFieldOfViewStaysWithinLimits()
        {
            using (var play = new Play())
            {
                play.Run("load ScanGame", "press ZoomOut", "wait 5", "release ZoomOut");
                Assert.Equal(15f, ScaleX("ColourModel1"));
                play.Run("press ZoomIn", "wait 5", "release ZoomIn");
                Assert.Equal(1f, ScaleX("ColourModel1"));
                play.Run("touch began 100 100 150 100", "touch moved 100 100 500 100");
                Assert.Equal(15f, Fov());
                play.Run("touch began 100 100 600 100");
                for (int i = 0; i < 12; i++) play.Run("touch moved 100 100 620 100");
                Assert.Equal(5f, Fov());
                play.Run("touch began 100 100 600 100");
                play.Run("touch moved 100 100 400 100");
                Assert.Equal(6f, Fov());
            }
        }

        [Fact]
        public void ColourButtonsRecolourModelsResetWhitensAndDodecaAndDinoChangeLooks()
        {
            using (var play = new Play())
            {
                play.Run("load ScanGame", "send ColourButtons ColorChoosen 3");
                Assert.Equal(Color.blue, Skin().color);
                Assert.Equal("Legacy Shaders/Diffuse", Skin().shader.name);
                play.Run("send ColourButtons OnResetBtnPressed");
                Assert.Equal(Color.white, Skin().color);
                Assert.Null(Skin().mainTexture);
                play.Run("send DodecaButtons red_color", "send DodecaButtons onclick_Edges");
                Assert.Equal((Color)new Color32(215, 0, 31, 255), Play.Find("Faces").GetComponent<MeshRenderer>().sharedMaterial.color);
                Assert.False(Play.Find("Faces").GetComponent<MeshRenderer>().enabled);
                Assert.True(Play.Find("Edges").GetComponent<MeshRenderer>().enabled);
                Assert.Contains("\"A regular dodecahedron has 30 edges\"", play.Show());
                play.Run("send DinoAnimationButtons run_speed", "wait 1");
                var dino = (Material)KubePlayer.Kit.Get(Play.Find("DinoAnimationButtons").GetComponent<offset_controller>(), "dino_materail");
                Assert.Equal(-0.1f * Time.time, dino.mainTextureOffset.x, 2);
                play.Run("send DinoAnimationButtons stop_speed");
            }
        }

        [Fact]
        public void EachColourNumberGivesItsColourAndOnlyTaggedModelsChange()
        {
            using (var play = new Play())
            {
                play.Run("load ScanGame");
                Play.Find("ColourModel2").tag = "Untagged";
                Color[] expected = { Color.red, Color.white, Color.blue, Color.yellow, Color.black, Color.green, Color.magenta, Color.cyan, new Color(1f, 0.47058824f, 0f) };
                for (int col = 1; col <= 9; col++)
                {
                    play.Run("send ColourButtons ColorChoosen " + col);
                    Assert.Equal(expected[col - 1], Skin().color);
                }
                Assert.Equal(Color.white, Play.Find("ColourModel2").transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().sharedMaterial.color);
            }
        }

        [Fact]
        public void SceneHelpersSwapHintLoadTimeAndReload()
        {
            using (var play = new Play())
            {
                string output = play.Run("load ScanGame", "contact CollisionSwap DinoFoot", "send HandGestures show_left", "send Loaders ShowLoaders");
                Assert.Contains("Distance: 5", output);
                string shown = play.Show();
                Assert.Contains("SwapOn2", shown);
                Assert.DoesNotContain("SwapOff1", shown);
                Assert.Contains("LeftHand", shown);
                Assert.DoesNotContain("RightHand", shown);
                play.Run("send HandGestures hide_all", "send HandGestures show_right", "wait 5");
                shown = play.Show();
                play.Run("send HandGestures reset");
                Assert.DoesNotContain("RightHand", shown);
                Assert.Contains("\"Loading 3\"", shown);
                Assert.DoesNotContain("Spinner", shown);
                Assert.DoesNotContain("TimedMessage", shown);
                Assert.DoesNotContain("BlinkingHand", shown);
                Assert.False(Play.Find("HandHint").GetComponent<wait_for_few_sec>().enabled);
                Assert.Contains("[scene] ScanGame", play.Run("send Bear OnClick"));
            }
        }
    }
}
