// Stand-ins for Unity's animation, audio, rendering and web components: they hold their state.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum WrapMode { Once = 1, Loop = 2, Default = 0 }

	public class AnimationClip : Object
	{
		public float length { get; set; }
	}

	public class AnimationState
	{
		public AnimationClip clip;
		public int layer { get; set; }
		public float speed { get; set; } = 1;
		public WrapMode wrapMode { get; set; }
		public float length => clip.length;
		public string name => clip.name;
		internal float startedAt = float.NaN;
	}

	/// <summary>Legacy Animation: clips with a length; a clip plays until its length has passed, or loops.</summary>
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public WrapMode wrapMode { get; set; }

		public void AddClip(AnimationClip clip, string name) => states[name] = new AnimationState { clip = clip };
		public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : null;

		public bool Play(string name, PlayMode mode = PlayMode.StopSameLayer)
		{
			AnimationState s = this[name];
			if (s == null) { Debug.Log("The animation state " + name + " could not be played because it couldn't be found!"); return false; }
			foreach (AnimationState o in states.Values)
				if (mode == PlayMode.StopAll || o.layer == s.layer) o.startedAt = float.NaN;
			s.startedAt = Time.time;
			return true;
		}
		/// <summary>
		/// Unity blends into the clip over fadeLength; this stub switches at once and ignores
		/// fadeLength.
		/// </summary>
		public void CrossFade(string name, float fadeLength = 0.3f, PlayMode mode = PlayMode.StopSameLayer) => Play(name, mode);
		public bool IsPlaying(string name)
		{
			AnimationState s = this[name];
			if (s == null || float.IsNaN(s.startedAt)) return false;
			WrapMode wrap = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
			return wrap == WrapMode.Loop || (Time.time - s.startedAt) * Math.Abs(s.speed) < s.length;
		}
		internal override void CopyFields(Component src, Dictionary<Object, Object> map)
		{
			var a = (Animation)src;
			wrapMode = a.wrapMode; enabled = a.enabled;
			states = a.states.ToDictionary(p => p.Key, p => new AnimationState { clip = p.Value.clip, layer = p.Value.layer, speed = p.Value.speed, wrapMode = p.Value.wrapMode });
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float pitch { get; set; } = 1;
		public bool playOnAwake { get; set; } = true;
		public float volume { get; set; } = 1;
		public bool isPlaying { get; private set; }
		public AudioClip lastOneShot { get; private set; }
		public void Play() => isPlaying = true;
		public void Pause() => isPlaying = false;
		public void PlayOneShot(AudioClip clip) => lastOneShot = clip;
		/// <summary>
		/// Empty here; Unity plays the clip from a temporary source placed at position.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1;
	}

	public class Material : Object
	{
		public Texture mainTexture { get; set; }
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material material { get; set; } = new Material();
		internal override void CopyFields(Component src, Dictionary<Object, Object> map)
		{
			var r = (Renderer)src;
			enabled = r.enabled;
			material = new Material { name = r.material.name, mainTexture = r.material.mainTexture };
		}
	}

	public class Camera : Behaviour
	{
		public float farClipPlane { get; set; } = 1000;
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
	}

	/// <summary>Real HTTP, done when the request is made, so runs repeat exactly.</summary>
	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		public string text { get; } = "";
		public string error { get; }
		public Dictionary<string, string> responseHeaders { get; } = new Dictionary<string, string>();
		public bool isDone => true;

		/// <summary>
		/// The request finishes inside the constructor, and isDone is always true, unlike Unity's
		/// WWW, which runs in the background and is not done at first; a failure shows in error
		/// rather than as a thrown exception.
		/// </summary>
		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			try
			{
				var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
				if (postData != null) request.Content = new ByteArrayContent(postData);
				foreach (var h in headers ?? new Dictionary<string, string>())
					if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value)) request.Content?.Headers.TryAddWithoutValidation(h.Key, h.Value);
				HttpResponseMessage response = client.Send(request);
				foreach (var h in response.Headers.Concat(response.Content.Headers))
					responseHeaders[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
				text = new System.IO.StreamReader(response.Content.ReadAsStream()).ReadToEnd();
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e) { error = e.Message; }
		}
		public void Dispose() { }
	}
}

namespace UnityEngine.UI { class Placeholder { } }
namespace UnityEngine.SceneManagement { class Placeholder { } }
namespace UnityEngine.SocialPlatforms { class Placeholder { } }
namespace UnityEngine.EventSystems { class Placeholder { } }
namespace UnityEngine.Advertisements { class Placeholder { } }
