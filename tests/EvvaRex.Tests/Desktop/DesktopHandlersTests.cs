/*
 * Tests desktop helpers. The task launcher runs a method task with its stored parameters and
 * refuses other task kinds. The WPF image handler scales an image into a thumbnail of the
 * requested size, centred on a coloured background.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using EvvaRex.CrossPlatform.Wpf;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.BussinessObjects.Tasks;
using Xunit;

namespace EvvaRex.Tests.Desktop
{
    public class DesktopHandlersTests
    {
        [Fact]
        public async Task A_validation_results_fix_it_task_runs_its_method_with_its_parameters()
        {
            object[] received = null;
            var task = new MerlinTaskInfo("Corregir", TaskInfoType.Method) { Method = p => received = p, MethodParms = new object[] { "FV-1", 3 } };

            // A method task runs with a null second argument.
            await TaskFuncs.PutTaskAsync(task, null);

            Assert.Equal(new object[] { "FV-1", 3 }, received);
        }

        [Fact]
        public async Task A_task_kind_the_launcher_does_not_run_is_refused()
        {
            var task = new MerlinTaskInfo("Aviso", TaskInfoType.Message);

            // A message task makes the launcher throw NotImplementedException.
            await Assert.ThrowsAsync<NotImplementedException>(() => TaskFuncs.PutTaskAsync(task, null));
        }

        [Fact]
        public void A_thumbnail_centres_the_scaled_image_on_the_background_colour()
        {
            var dir = Directory.CreateTempSubdirectory().FullName;
            var source = Path.Combine(dir, "logo.png");
            var target = Path.Combine(dir, "logo_40.png");
            // A 20 by 10 pure blue RGB image: black plus (0, 0, 255), one value per band.
            using (var blue = NetVips.Image.Black(20, 10, 3) + new[] { 0, 0, 255 })
                blue.WriteToFile(source);

            // Asks for a 40 by 40 thumbnail on red. The 2:1 image fits as 40 by 20 and is centred,
            // so the row-20 pixel is blue and the row-2 pixel is red.
            new WpfImageHandler().GetThumbNail(source, target, 40, 40, 255, 0, 0);

            using (var thumb = NetVips.Image.NewFromFile(target))
            {
                Assert.Equal((40, 40), (thumb.Width, thumb.Height));
                Assert.Equal(new double[] { 0, 0, 255 }, thumb.Getpoint(20, 20));
                Assert.Equal(new double[] { 255, 0, 0 }, thumb.Getpoint(20, 2));
            }
        }
    }
}
