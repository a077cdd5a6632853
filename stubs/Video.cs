// Stand-in for XNA's video playback (Microsoft.Xna.Framework.Media.Video and
// VideoPlayer), which MonoGame DesktopGL does not implement: a renderer stand-in.
// A clip is its frame size and duration, read by VideoReader from a placeholder
// .xnb (int32 width, int32 height, int32 duration in milliseconds); the player
// keeps the clip's time and shows a blank frame of the clip's size.
using System;
using System.Diagnostics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.Media
{
    public sealed class Video
    {
        internal Video(Texture2D frame, TimeSpan duration)
        {
            Frame = frame;
            Duration = duration;
        }

        public TimeSpan Duration { get; private set; }

        internal Texture2D Frame { get; private set; }
    }

    public class VideoReader : ContentTypeReader<Video>
    {
        protected override Video Read(ContentReader input, Video existingInstance)
        {
            int width = input.ReadInt32();
            int height = input.ReadInt32();
            TimeSpan duration = TimeSpan.FromMilliseconds(input.ReadInt32());
            IGraphicsDeviceService graphics = (IGraphicsDeviceService)input.ContentManager.ServiceProvider.GetService(typeof(IGraphicsDeviceService));
            Texture2D frame = new Texture2D(graphics.GraphicsDevice, width, height);
            Color[] pixels = new Color[width * height];
            Array.Fill(pixels, Color.Black);
            frame.SetData(pixels);
            return new Video(frame, duration);
        }
    }

    public sealed class VideoPlayer
    {
        readonly Stopwatch clock = new Stopwatch();
        Video video;
        MediaState state = MediaState.Stopped;

        // Playing until the clip's duration has passed, then Stopped by itself.
        public MediaState State
        {
            get
            {
                if (state == MediaState.Playing && clock.Elapsed >= video.Duration) Stop();
                return state;
            }
        }

        public TimeSpan PlayPosition
        {
            get { return video != null && clock.Elapsed > video.Duration ? video.Duration : clock.Elapsed; }
        }

        public void Play(Video video)
        {
            this.video = video;
            clock.Restart();
            state = MediaState.Playing;
        }

        public void Pause()
        {
            if (State != MediaState.Playing) return;
            clock.Stop();
            state = MediaState.Paused;
        }

        public void Resume()
        {
            if (state != MediaState.Paused) return;
            clock.Start();
            state = MediaState.Playing;
        }

        public void Stop()
        {
            clock.Reset();
            state = MediaState.Stopped;
        }

        public Texture2D GetTexture()
        {
            return video.Frame;
        }
    }
}
