/*
 * Exercises the photo scene's save, share and image-picker paths against a throwaway external
 * storage folder. Storage gives each test its own folder, a fresh launch pointed at it, and the
 * Photo scene loaded. ImagePickerInterface's static fields carry the last screenshot path and the
 * picker's load state from one command to the next.
 */
using System;
using System.IO;
using Xunit;

public class PhotoTests
{
	static string Storage ()
	{
		string dir = Path.Combine (Path.GetTempPath (), "dtt-tests", Guid.NewGuid ().ToString ("N"));
		Play.Fresh ("ANDROID_EXTERNAL_STORAGE=" + dir);
		Play.Run ("load Photo");
		return dir;
	}

	[Fact]
	public void SaveWritesTheScreenAsAPngInTheGalleryAndShareHandsItOn ()
	{
		string dir = Storage ();
		Play.Run ("click BSave");
		string file = ImagePickerInterface.lastScreenshot;
		Assert.StartsWith (Path.Combine (dir, "pictures", "MotherCard"), file);
		byte[] png = File.ReadAllBytes (file);
		// A PNG starts with byte 0x89 and the letters PNG, and bytes 16 to 19 hold the image width
		// big-endian in the IHDR chunk; here the width is 1280.
		Assert.Equal (new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png[0..4]);
		Assert.Equal (1280, png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19]);
		// 720 / 1280 is 0.5625, the value PerSize holds after the save.
		Assert.Equal (720f / 1280f, PerSize.perSize);
		// Deleting the file first shows that Share writes a new screenshot instead of reusing the
		// saved one.
		File.Delete (file);
		string log = Play.Run ("click BShare");
		Assert.Contains ("[share sheet] sharing " + ImagePickerInterface.lastScreenshot, log);
		Assert.True (File.Exists (ImagePickerInterface.lastScreenshot));
	}

	[Fact]
	public void FacebookWithoutAnAccountWarnsForTwoSeconds ()
	{
		Storage ();
		Play.Run ("click BFace");
		UILabel warning = Play.Get<UILabel> ("WarningSharingLabel");
		Assert.Equal (Words.T1, warning.text);
		Assert.Equal (1, warning.alpha);
		Assert.Null (ImagePickerInterface.lastScreenshot);
		Play.Run ("wait 2");
		Assert.Equal (0, warning.alpha);
		// An empty link and a missing image make the Facebook share log a failure instead of
		// sharing.
		Assert.Contains ("diff.shareFace failed", Play.Capture (() => SharingIOS.ShareFace ("hi", "", "none.png")));

		// Once an account is connected, the same button reaches the share sheet.
		Diffusion.ConnectFacebookForTest (true);
		string log = Play.Run ("click BFace");
		Assert.Contains ("[share sheet] sharing", log);
		log = Play.Capture (() => SharingIOS.ShareFace ("hi", "http://example.org", ImagePickerInterface.lastScreenshot));
		Assert.Contains ("[diffusion] Facebook", log);
		Assert.Contains ("sharing OnCompleted", log);
		Assert.Contains ("diff.share failed", Play.Capture (() => SharingIOS.Share ("hi", "", "none.png")));
	}

	[Fact]
	public void PickedImageIsLoadedAndFreesThePickerForTheNext ()
	{
		Storage ();
		Play.Run ("click BSave");
		// The picker returns whatever file this variable names, here the screenshot that was just
		// saved.
		Environment.SetEnvironmentVariable ("IMAGE_PICKER_FILE", ImagePickerInterface.lastScreenshot);
		Play.Run ("send _Gallery GetGalleryImage");
		Assert.True (ImagePickerInterface.isImageLoaded);
		Assert.True (ImagePickerInterface.alowLoad);
		Assert.Contains ("camera: " + ImagePickerInterface.lastScreenshot, Play.Run ("send _Gallery GetCameraImage"));
	}

	[Fact]
	public void CancelledOrUnreadablePicksFreeThePicker ()
	{
		string dir = Storage ();
		// With no file set, the pick counts as cancelled, and alowLoad goes back to true so
		// another pick can start.
		Assert.Contains ("User Cancelled", Play.Run ("send _Gallery GetGalleryImage"));
		Assert.True (ImagePickerInterface.alowLoad);
		Environment.SetEnvironmentVariable ("IMAGE_PICKER_FILE", Path.Combine (dir, "gone.png"));
		string log = Play.Run ("send _Gallery GetCameraImage");
		Assert.Contains ("9999 Could not find", log);
		Assert.True (ImagePickerInterface.alowLoad);
		Assert.False (ImagePickerInterface.isImageLoaded);
		// Clearing alowLoad by hand blocks the next pick entirely, so nothing reaches the picker
		// log.
		ImagePickerInterface.alowLoad = false;
		Assert.DoesNotContain ("[image picker]", Play.Run ("send _Gallery GetGalleryImage"));
	}
}
