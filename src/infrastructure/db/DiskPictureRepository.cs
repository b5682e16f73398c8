/*
 * Stores each picture as a JPEG under the user's Personal folder at ZALNODOR/<open project
 * Id>/<id>/<timestamp>.jpeg, where the project part comes from
 * ApplicationPersistant.Instance.CurrentProject. GetAsync and SaveAsync both throw
 * ProjectNotOpenedException when no project is open, and both create the folder if it is missing.
 * Reads fall back to the embedded default picture when no file exists for the timestamp.
 */
using ZALNODOR.Properties;
using ZALNODOR.src.domain;
using ZALNODOR.src.domain.entity;
using ZALNODOR.src.domainService.repository;
using ZALNODOR.src.exception;
using ZALNODOR.src.infrastructure.log;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading.Tasks;

namespace ZALNODOR.src.infrastructure.db
{
    public class DiskPictureRepository : PictureRepository
    {
        /// <summary>
        /// Shared converter that turns encoded image bytes into an Image, both for reads and for
        /// the default picture.
        /// </summary>
        private static ImageConverter Converter = new ImageConverter();

        public async Task<Image> GetAsync(int projectId, string id, DateTime date)
        {
            var project = ApplicationPersistant.Instance.CurrentProject;
            if (project == null)
            {
                throw new ProjectNotOpenedException();
            }

            DirectoryInfo directory = new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ZALNODOR", project.Id.ToString(), id.ToString()));
            if (!directory.Exists)
            {
                directory.Create();
            }
            // File names have one-second resolution, so two timestamps within the same second map
            // to the same file.
            var target = date.ToString("yyyyMMddHHmmss") + ".jpeg";
            FileInfo file = new FileInfo(Path.Combine(directory.FullName, target));
            if (!file.Exists)
            {
                return GetDefault();
            }

            // The whole file is read into memory and decoded by the converter.
            using (var stream = file.OpenRead())
            {
                var data = new byte[stream.Length];
                await stream.ReadAsync(data, 0, (int)stream.Length);
                return (Image)Converter.ConvertFrom(data);
            }

        }

        public async Task SaveAsync(byte[] data, int projectId, string id, DateTime date)
        {
            var project = ApplicationPersistant.Instance.CurrentProject;
            if (project == null)
            {
                throw new ProjectNotOpenedException();
            }

            if (data == null || data.Length == 0)
            {
                throw new ArgumentNullException("data is null or empty.");
            }

            DirectoryInfo directory = new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ZALNODOR", project.Id.ToString(), id.ToString()));
            if (!directory.Exists)
            {
                directory.Create();
            }
            var target = date.ToString("yyyyMMddHHmmss") + ".jpeg";
            FileInfo file = new FileInfo(Path.Combine(directory.FullName, target));
            // OpenWrite does not truncate an existing file, so the file is deleted first;
            // otherwise a shorter new image would leave the old file's tail bytes behind.
            if (file.Exists)
            {
                file.Delete();
            }
            // Decoding and encoding run on the thread pool; the input can be any format the
            // converter decodes, and it is always re-encoded as JPEG.
            await Task.Run(() =>
            {
                using (var stream = file.OpenWrite())
                {
                    Image im = (Image)Converter.ConvertFrom(data);
                    im.Save(stream, ImageFormat.Jpeg);
                    im.Dispose();
                }
            });
            NornerenLog.Info("create picture to " + file.FullName);
        }

        /// <summary>
        /// Copies the embedded resource into a Bitmap, encodes it as PNG in memory and decodes
        /// those bytes, so the returned Image is built from its own byte array rather than from the
        /// objects the using blocks dispose.
        /// </summary>
        public static Image GetDefault()
        {
            using (var resource = Resources.alcohol_pc_data_tab_03)
            using (Bitmap bmpPict = new Bitmap(resource))
            using (var stream = new MemoryStream())
            {
                bmpPict.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                return (Image)Converter.ConvertFrom(stream.ToArray());
            }
        }
    }


}
