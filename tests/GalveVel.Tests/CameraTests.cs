/*
 * Exercises a simulated camera through the SDK: pan, tilt and zoom control and the idle state,
 * stored presets, face detection and smart tracking, and multi-camera layout. Each test attaches a
 * camera with its own id, drives it through the device object and reads what the SDK stored with
 * Stub.Get. Smart-tracking changes and camera readiness arrive as events on the shared service and
 * are caught with Recorder.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace GalveVel.Tests
{
    public class CameraTests
    {
        [Fact]
        public void CameraIsReadyMovesZoomsAndResets()
        {
            // The recorder is subscribed before Attach so that the ready event, raised when the
            // camera attaches, is not missed.
            var ready = new Recorder<CameraReadyEventArgs>();
            Stub.Service.CameraReadyInput += ready.Add;
            var camera = Stub.Attach(60, "name=Cam features=1013");
            Assert.NotNull(ready.Wait(e => e.DeviceId == 60));

            Assert.True(camera.CameraIsInIdle());
            Assert.Equal(ReturnCodeDef.Return_OK, camera.CameraDirectionCtrl(CameraDirectionCmd.CAMERA_DIR_LEFT));
            // A left move is stored as direction 3.
            Assert.Equal("3", Stub.Get(60, "direction"));
            // Moving or zooming takes the camera out of idle, and a PTZ reset brings it back.
            Assert.False(camera.CameraIsInIdle());
            Assert.Equal(ReturnCodeDef.Return_OK, camera.CameraDirectionCtrl(CameraDirectionCmd.CAMERA_DIR_STOP));
            Assert.Equal(ReturnCodeDef.Return_OK, camera.CameraZoomCtrl(CameraZoomCmd.CAMERA_ZOOM_IN));
            Assert.False(camera.CameraIsInIdle());
            Assert.Equal(ReturnCodeDef.Return_OK, camera.CameraPTZReset());
            Assert.True(camera.CameraIsInIdle());
            // The reset counter shows that CameraPTZReset reached the device exactly once.
            Assert.Equal("1", Stub.Get(60, "resets"));
        }

        [Fact]
        public void PresetsAreAddedListedUpdatedAppliedAndDeleted()
        {
            var camera = Stub.Attach(62, "name=Cam features=1014");
            Assert.Equal(ReturnCodeDef.Return_OK, camera.CameraAddPreset("/pics/a.jpg"));
            Assert.Equal(ReturnCodeDef.Return_OK, camera.CameraAddPreset("/pics/b.jpg"));
            // Presets get indexes 0 and 1 in the order they are added.
            Assert.Equal(new[] { "0:/pics/a.jpg", "1:/pics/b.jpg" }, camera.CameraGetAllPreset().Select(p => $"{p.PresetIndex}:{p.PicturePath}"));

            Assert.Equal(ReturnCodeDef.Return_OK, camera.CameraUpdatePreset(1, "/pics/c.jpg"));
            Assert.Equal(ReturnCodeDef.Return_OK, camera.CameraApplyPreset(1));
            Assert.Equal("1", Stub.Get(62, "preset"));
            Assert.Equal(ReturnCodeDef.Return_OK, camera.CameraDelPreset(0));
            // Deleting index 0 does not renumber the rest; the updated preset keeps index 1 with
            // its new picture path.
            Assert.Equal(new[] { "1:/pics/c.jpg" }, camera.CameraGetAllPreset().Select(p => $"{p.PresetIndex}:{p.PicturePath}"));
            Assert.Equal(ReturnCodeDef.Return_OK, camera.CameraDelAllPreset());
            Assert.Empty(camera.CameraGetAllPreset());
        }

        [Fact]
        public void FaceDetectionTrackingAndLayout()
        {
            // The trackingopts list gives the option codes the camera offers; 0, 1 and 3 come back
            // as disable, auto-framing and presenter tracking.
            var camera = Stub.Attach(63, "name=Cam features=1015,1016,1019 trackingopts=0,1,3");
            var tracking = new Recorder<CameraSmartTrackingEventArgs>();
            Stub.Service.CameraSmartTrackingEventInput += tracking.Add;

            Assert.Equal(ReturnCodeDef.Return_OK, camera.CameraSetFaceDetection(true));
            Assert.True(camera.CameraIsFaceDetectionEnable());
            var options = new[] { CameraSmartTrackingOpt.CAMERA_SMART_TRACKING_DISABLE, CameraSmartTrackingOpt.CAMERA_AUTOFRAMING_TRACKING, CameraSmartTrackingOpt.CAMERA_PRESENTER_TRACKING };
            Assert.Equal(options, camera.GetSmartTrackingOptInfoList());
            Assert.Equal(ReturnCodeDef.Return_OK, camera.SetSmartTrackingOpt(CameraSmartTrackingOpt.CAMERA_PRESENTER_TRACKING));
            // Setting an option raises a tracking event carrying it, and reading it back returns
            // the same value.
            Assert.Equal(CameraSmartTrackingOpt.CAMERA_PRESENTER_TRACKING, tracking.Wait(e => e.DeviceId == 63).Type);
            Assert.Equal(ReturnCodeDef.Return_OK, camera.GetSamrtTrackingOpt(out var option));
            Assert.Equal(CameraSmartTrackingOpt.CAMERA_PRESENTER_TRACKING, option);
            // A camera attached without trackingopts returns null, not an empty list.
            Assert.Null(Stub.Attach(64, "name=Cam2 features=1016").GetSmartTrackingOptInfoList());

            var layout = new List<CameraLayout>
            {
                new CameraLayout { devId = 63, left = 0, top = 0, width = 960, height = 1080 },
                new CameraLayout { devId = 64, left = 960, top = 0, width = 960, height = 1080 }
            };
            Assert.Equal(ReturnCodeDef.Return_OK, camera.SetCameraLayout(layout));
            // Layouts are stored as "id:left,top,width,height" entries joined by semicolons, in
            // list order.
            Assert.Equal("63:0,0,960,1080;64:960,0,960,1080", Stub.Get(63, "layout"));
        }
    }
}
