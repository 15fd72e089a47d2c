/*
 * Plays a sound stored as a WPF application resource, given either a full pack URI or an
 * application-relative path. Any failure, such as a null or malformed URI, is swallowed and
 * nothing plays.
 */
using System;
using System.Media;
using EvvaRex.Modelos.Shared.CrossPlatform;
using System.Windows;
using System.Windows.Resources;

namespace EvvaRex.CrossPlatform.Wpf
{
    public class WpfSoundPlayer : ISoundPlayer
    {
        public void PlaySound(string uri)
        {
            try
            {
                var fullUri = uri.StartsWith("pack://application:,,,") ? uri : "pack://application:,,," + uri;
                var streamInfo = System.Windows.Application.GetResourceStream(new Uri(fullUri));
                // A null result means the resource was not found, and nothing plays.
                if (streamInfo != null)
                {
                    using (var stream = streamInfo.Stream)
                    {
                        // Rewinds the stream so SoundPlayer reads it from the start.
                        stream.Position = 0;
                        using (var player = new System.Media.SoundPlayer(stream))
                        {
                            player.Play();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
