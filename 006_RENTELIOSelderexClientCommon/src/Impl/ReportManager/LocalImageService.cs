/*
 * Stores and loads tournament and club logo images as files on disk, using paths supplied by the
 * client configuration. The two Get methods resolve a path and return the file's last write time
 * paired with its bytes, or null when no file exists at that path. The two Save methods resolve
 * the same path and write the bytes through a shared helper. That helper creates the folder when
 * needed and replaces any existing file, after which each Save method sets the file's creation
 * time to now.
 */
using System;
using System.IO;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Types.Enums;

namespace RENTELIO.Selderex.Client.Common.Impl.ReportManager
{
    internal class LocalImageService : ILocalImageService
    {
        private IClientConfiguration _ClientConfiguration;

        public LocalImageService(IClientConfiguration cc)
        {
            _ClientConfiguration = cc;
        }

        private Tuple<DateTime, byte[]> GetFileTimestamp(string path)
        {
            // A missing file gives null rather than an exception, so callers treat a null result
            // as "no image stored".
            if (!File.Exists(path)) return null;
            var ts = File.GetLastWriteTime(path);
            var f = GetFile(path);
            return new Tuple<DateTime, byte[]>(ts, f);
        }

        private byte[] GetFile(string path)
        {
            // Copies the whole file into memory and returns a new array holding its bytes.
            MemoryStream ms = new MemoryStream();
            FileStream fs = new FileStream(path, FileMode.Open);
            fs.CopyTo(ms);
            fs.Close();
            return ms.ToArray();
        }

        private void Save(string fullPath, byte[] data)
        {
            // The target folder is created on demand, so the first save for a new location needs
            // no setup.
            var dir = Path.GetDirectoryName(fullPath);
            if (!Directory.Exists(dir))
            {
                lock (this)
                {
                    Directory.CreateDirectory(dir);
                }
            }

            lock (this)
            {
                // FileMode.Create truncates an existing file, so a shorter image fully replaces a
                // longer previous one.
                var f = new FileStream(fullPath, FileMode.Create);
                f.Write(data, 0, data.Length);
                f.Close();
            }
        }

        public Tuple<DateTime, byte[]> GetTournamentImage(int tgId, ReportEnums.ReportLogoType type)
        {
            var path = _ClientConfiguration.TournamentLogoFileName(tgId, type);
            return GetFileTimestamp(path);
        }

        public Tuple<DateTime, byte[]> GetClubImage(int clubId)
        {
            var path = _ClientConfiguration.GameLogoFileName(clubId);
            return GetFileTimestamp(path);
        }

        public void SaveTournamentImage(int tgId, byte[] data, ReportEnums.ReportLogoType type)
        {
            var path = _ClientConfiguration.TournamentLogoFileName(tgId, type);
            Save(path, data);
            // The creation time is set after writing, so it reflects this save even when an older
            // file was overwritten.
            File.SetCreationTime(path, DateTime.Now);
        }

        public void SaveClubImage(int clubId, byte[] data)
        {
            var path = _ClientConfiguration.GameLogoFileName(clubId);
            Save(path, data);
            File.SetCreationTime(path, DateTime.Now);
        }
    }
}
