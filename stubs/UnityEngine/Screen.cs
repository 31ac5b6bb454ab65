// Stands in for Unity's Application, Screen, Camera and Rect: Unity is not on these machines.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		// The game's data folder, which the build puts beside the program.
		public static string dataPath { get { return Path.Combine (AppContext.BaseDirectory, "Assets"); } }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1920;
		public static int height { get; private set; } = 1080;

		public static void SetResolution (int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "(x:{0}, y:{1}, width:{2}, height:{3})", x, y, width, height);
		}
	}

	public class Camera : Behaviour
	{
		static readonly List<Camera> cameras = new List<Camera> ();

		public Rect rect = new Rect (0f, 0f, 1f, 1f);

		public Camera ()
		{
			cameras.Add (this);
		}

		// The first live, active camera tagged MainCamera.
		public static Camera main {
			get {
				cameras.RemoveAll (camera => camera == null);
				return cameras.FirstOrDefault (camera => camera.gameObject.tag == "MainCamera" && camera.gameObject.activeInHierarchy);
			}
		}
	}
}
