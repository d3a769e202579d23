using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Windows.Forms;

namespace DorreRel.Services
{
    /// <summary>
    /// Zentraler WindowState-Manager (threadsicher, atomares Schreiben ins Benutzerprofil).
    /// Initialize(...) einmal beim App-Start (z. B. in Program.Main) aufrufen.
    /// </summary>
    public static class WindowStateManager
    {
        /// <summary>
        /// Default values, used until Initialize replaces them.
        /// </summary>
        private static string _appFolder = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            "DorreRel");

        private static string _fileName = "windowstates.json";

        /// <summary>
        /// Voll qualifizierter Pfad zur JSON-Datei.
        /// </summary>
        private static string FilePath => Path.Combine(_appFolder, _fileName);

        // concurrency primitives
        private static readonly ReaderWriterLockSlim _lock = new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion);

        // Interne Cache-Struktur: Name -> Info
        private static Dictionary<string, WindowStateInfo> _states =
            new Dictionary<string, WindowStateInfo>(StringComparer.Ordinal);

        /// <summary>
        /// _initialized is read in Flush and EnsureInitialized without the lock; Initialize repeats
        /// the check under the write lock, so a second run does nothing.
        /// </summary>
        private static bool _initialized = false;

        // Falls true, wird auf Schreiben gedrückt (muss nicht sofort gespeichert werden)
        private static bool _dirty = false;

        // JSON Optionen
        private static readonly JsonSerializerOptions _jsonOptions = new JsonSerializerOptions
        {
            WriteIndented = false
        };

        /// <summary>
        /// Initialisiert den Manager. Idempotent.
        /// Wähle appFolderName z. B. "DorreRel" (Ordner unter %APPDATA%).
        /// </summary>
        public static void Initialize(string appFolderName = "DorreRel", string fileName = "windowstates.json", bool autoFlushOnProcessExit = true)
        {
            // Holding the write lock for the whole setup stops concurrent first calls from loading
            // the file twice or registering the exit handlers twice.
            _lock.EnterWriteLock();
            try
            {
                if (_initialized) return;

                _appFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), appFolderName);
                _fileName = string.IsNullOrWhiteSpace(fileName) ? "windowstates.json" : fileName;

                // lade bestehenden Inhalt (falls vorhanden)
                _states = LoadAllInternal();

                // vermeiden, sofort beim Init zu schreiben; kein Flush erzwingen
                _dirty = false;
                _initialized = true;

                // Both handlers call Flush; if one has already written, _dirty is false and the
                // other returns without writing.
                if (autoFlushOnProcessExit)
                {
                    // Best-effort: beim normalen Prozessende versuchen zu flushen
                    AppDomain.CurrentDomain.ProcessExit += (_, __) => { try { Flush(); } catch { } };
                    Application.ApplicationExit += (_, __) => { try { Flush(); } catch { } };
                }
            }
            finally
            {
                _lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Erzwingt das Schreiben des Caches in die Datei.
        /// </summary>
        public static void Flush()
        {
            if (!_initialized) return;

            // The upgradeable lock lets the dirty check share access with readers and only takes
            // exclusive access for the actual write. With NoRecursion, calling Flush while this
            // thread already holds the lock throws.
            _lock.EnterUpgradeableReadLock();
            try
            {
                if (!_dirty) return; // nichts zu speichern

                var snapshot = _states;
                // Wechsel zu Write-Lock zum Dump
                _lock.EnterWriteLock();
                try
                {
                    SaveAllInternal(snapshot);
                    _dirty = false;
                }
                finally
                {
                    _lock.ExitWriteLock();
                }
            }
            finally
            {
                _lock.ExitUpgradeableReadLock();
            }
        }

        /// <summary>
        /// Speichert WindowState für Form; benutzt RestoreBounds im Minimized/Maximized-State.
        /// Speichert im Cache und markiert als dirty (wird später geschrieben).
        /// </summary>
        public static void SaveWindowState(Form form)
        {
            EnsureInitialized();

            // Minimized or maximized forms store their RestoreBounds, so restoring later brings
            // back the normal-size rectangle, and WindowState then reapplies the saved state.
            var info = new WindowStateInfo { WindowState = form.WindowState };

            if (form.WindowState == FormWindowState.Normal)
            {
                info.Location = form.Location;
                info.Size = form.Size;
            }
            else
            {
                // RestoreBounds enthält die Normal-Bounds
                info.Location = form.RestoreBounds.Location;
                info.Size = form.RestoreBounds.Size;
            }

            // Ungültige Werte ignorieren
            if (info.Size.Width <= 0 || info.Size.Height <= 0) return;

            _lock.EnterWriteLock();
            try
            {
                // Entries are keyed by form.Name with ordinal comparison, so forms with the same
                // Name share one entry and the last save wins.
                _states[form.Name] = info;
                _dirty = true;
            }
            finally
            {
                _lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Lädt aus Cache den WindowState für Form (falls vorhanden) und stellt Größe/Position
        /// wieder her. StartPosition wird auf Manual gesetzt. Liegt das gespeicherte Rect ausserhalb
        /// sämtlicher Bildschirme, wird auf einen passenden Bereich skaliert / verschoben.
        /// </summary>
        public static void RestoreWindowState(Form form)
        {
            EnsureInitialized();

            WindowStateInfo info;
            _lock.EnterReadLock();
            try
            {
                if (!_states.TryGetValue(form.Name, out info)) return;
            }
            finally
            {
                _lock.ExitReadLock();
            }
            // Sizes that are zero or negative are skipped, same as in SaveWindowState.
            if (info == null || info.Size.Width <= 0 || info.Size.Height <= 0) return;

            form.StartPosition = FormStartPosition.Manual;

            Rectangle? targetArea = FindIntersectingWorkingArea(new Rectangle(info.Location, info.Size));
            if (targetArea.HasValue)
            {
                var area = targetArea.Value;

                // The size is capped at the screen's working area, with floors of 100 by 80 on
                // that cap. For a 1920x1040 area and a saved size of 2500x900, the result is
                // 1920x900.
                int width = Math.Min(info.Size.Width, Math.Max(100, area.Width));
                int height = Math.Min(info.Size.Height, Math.Max(80, area.Height));

                // The upper bound never drops below the area's left or top edge, so an oversized
                // window sits at the area's corner. For left 1800, width 400 and an area from 0 to
                // 1920, the result is 1520.
                int left = Clamp(info.Location.X, area.Left, Math.Max(area.Right - width, area.Left));
                int top = Clamp(info.Location.Y, area.Top, Math.Max(area.Bottom - height, area.Top));

                form.Location = new Point(left, top);
                form.Size = new Size(width, height);
            }
            else
            {
                // auf aktuellen Bildschirm zentrieren
                var primary = Screen.PrimaryScreen?.WorkingArea ?? Screen.GetBounds(Point.Empty);

                int width = Math.Min(info.Size.Width, Math.Max(100, primary.Width));
                int height = Math.Min(info.Size.Height, Math.Max(80, primary.Height));

                int left = primary.Left + (primary.Width - width) / 2;
                int top = primary.Top + (primary.Height - height) / 2;

                form.Location = new Point(left, top);
                form.Size = new Size(width, height);
            }

            // Assigning WindowState can throw depending on the form's state; a failure here keeps
            // the bounds already applied.
            try
            {
                form.WindowState = info.WindowState;
            }
            catch
            {
                // ignore
            }
        }

        private static void EnsureInitialized()
        {
            if (!_initialized)
            {
                // defensive: default init if yon forgot
                Initialize();
            }
        }

        // Lade alle Bezeichner aus Datei (atomar gelesen). Kein Fehlerwurf bis auf ungewöhnliche Exceptions.
        private static Dictionary<string, WindowStateInfo> LoadAllInternal()
        {
            try
            {
                if (!Directory.Exists(_appFolder)) return new Dictionary<string, WindowStateInfo>(StringComparer.Ordinal);

                var path = FilePath;
                if (!File.Exists(path)) return new Dictionary<string, WindowStateInfo>(StringComparer.Ordinal);

                var json = File.ReadAllText(path, System.Text.Encoding.UTF8);
                var dict = JsonSerializer.Deserialize<Dictionary<string, WindowStateInfo>>(json, _jsonOptions);
                if (dict == null) return new Dictionary<string, WindowStateInfo>(StringComparer.Ordinal);

                return dict;
            }
            catch
            {
                // beschädigte Datei ignorieren, neue Datei starten
                return new Dictionary<string, WindowStateInfo>(StringComparer.Ordinal);
            }
        }

        // atomarer Write: schreibe in .tmp, dann ersetzt oder verschiebt Datei
        private static void SaveAllInternal(Dictionary<string, WindowStateInfo> states)
        {
            try
            {
                // The data is written to a .tmp file first and then swapped in, so the real file
                // is never left half-written. If the replace fails, the old file is deleted and
                // the temp file is moved into place.
                if (!Directory.Exists(_appFolder)) Directory.CreateDirectory(_appFolder);

                var tmpPath = FilePath + ".tmp";
                var backupPath = FilePath + ".bak";

                var json = JsonSerializer.Serialize(states, _jsonOptions);
                File.WriteAllText(tmpPath, json, System.Text.Encoding.UTF8);

                // sichere Ersetzung, falls Datei existiert
                if (File.Exists(FilePath))
                {
                    try
                    {
                        File.Replace(tmpPath, FilePath, backupPath, ignoreMetadataErrors: true);
                        // versuche backup zu löschen (best-effort)
                        TryDelete(backupPath);
                    }
                    catch
                    {
                        // fallback: löschen und verschieben
                        TryDelete(FilePath);
                        File.Move(tmpPath, FilePath);
                    }
                }
                else
                {
                    File.Move(tmpPath, FilePath);
                }
            }
            catch
            {
                // swallow: den Fehler beim Speichern nicht scheitern lassen bis auf ungewöhnliche Exceptions.
                TryDelete(FilePath + ".tmp");
            }
        }

        private static void TryDelete(string path)
        {
            try
            {
                if (File.Exists(path)) File.Delete(path);
            }
            catch { }
        }

        /// <summary>
        /// Returns the first working area that overlaps the window. If none overlaps, it returns
        /// the one whose centre is nearest by squared distance. It returns null only when no
        /// screens are listed.
        /// </summary>
        private static Rectangle? FindIntersectingWorkingArea(Rectangle windowRect)
        {
            foreach (var screen in Screen.AllScreens)
            {
                var wa = screen.WorkingArea;
                if (wa.IntersectsWith(windowRect)) return wa;
            }

            int bestDist = int.MaxValue;
            Rectangle? best = null;
            var center = new Point(windowRect.Left + windowRect.Width / 2, windowRect.Top + windowRect.Height / 2);

            foreach (var screen in Screen.AllScreens)
            {
                var wa = screen.WorkingArea;
                var wc = new Point(wa.Left + wa.Width / 2, wa.Top + wa.Height / 2);
                int dx = wc.X - center.X;
                int dy = wc.Y - center.Y;
                // Squared distance is enough to compare, but it can overflow int for centres more
                // than about 46000 pixels apart.
                int dist = dx * dx + dy * dy;
                if (dist < bestDist)
                {
                    bestDist = dist;
                    best = wa;
                }
            }

            return best;
        }

        private static int Clamp(int value, int min, int max)
        {
            if (value < min) return min;
            if (value > max) return max;
            return value;
        }

        /// <summary>
        /// Serialized by System.Text.Json as public properties, so Point and Size are stored as
        /// objects with their own public properties.
        /// </summary>
        private class WindowStateInfo
        {
            public Point Location { get; set; }
            public Size Size { get; set; }
            public FormWindowState WindowState { get; set; }
        }
    }
}
