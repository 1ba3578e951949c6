/*
 * Builds the name and output for a new recording, opens the user-agent form, renames a favourite
 * in the encrypted favourites file, and handles small menu and label clicks on the radio form. All
 * of these work on state shared across the form: the `einstellungen` settings dictionary, the
 * `sprache` text table, the `station` array, the BASS `stream` handle and the recording fields.
 * `create_recfile` does nothing while `recFile` holds a name, so a new recording needs `recFile`
 * emptied first. Recording output goes either through a LAME encoder fed from `stream` or through
 * a raw `fileStream` when `direct` is set.
 */
using System;
using System.IO;
using System.Linq;
using System.Media;
using System.Drawing.Imaging;
using System.Resources; 
using System.Windows.Forms;

using Un4seen.Bass;
using Un4seen.Bass.Misc;
using Un4seen.Bass.AddOn.Tags;
using static RadioBox.crypt;

namespace RadioBox
{
	public partial class netradio : Form
	{
		#region Aufnahmedatei

        
		public void create_recfile()
		{
            // The save directory must exist before `Directory.GetFiles` counts its entries for the
            // numbering below.
            if (!Directory.Exists(einstellungen["savepath"])) Directory.CreateDirectory(einstellungen["savepath"]);

			// Namen für Aufzeichnungen machen
			if(recFile == String.Empty)
			{
				// Each invalid file-name character becomes a space, and the title is trimmed after
				// every replacement.
				char[] invalidFileNameChars = Path.GetInvalidFileNameChars();
				foreach(char c in invalidFileNameChars)
					recTitle = recTitle.Replace(c,' ').Trim();
                recTitle = recTitle.Replace("0 00", "");
                // The start is compared to the minute and the end to the second; with a start of
                // 20:00, a moment of 20:00:45 already counts as inside the timed window.
                if (isTimedRecording && Convert.ToDateTime(DateTime.Now.ToString("dd.MM.yyyy HH:mm"))
                                  >= Convert.ToDateTime(Convert.ToDateTime(startDat).ToString("dd.MM.yyyy HH:mm"))
                                  && Convert.ToDateTime(DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"))
                                  < Convert.ToDateTime(Convert.ToDateTime(endDat).ToString("dd.MM.yyyy HH:mm:ss")))
                {
                    // The leading number is the file count in the save directory plus one, so four
                    // existing files give "5. ". The title is left out when it matches the timer
                    // name, ignoring case.
                    if (!recTitle.Trim().ToLower().Equals(recZeitname.Trim().ToLower())) recFile = (Directory.GetFiles(einstellungen["savepath"]).Length + 1) + ". " + recTitle + " " + recZeitname + " " + DateTime.Now.ToString(@"dd.MM.yy HH ") + sprache["lblHours"] + DateTime.Now.ToString(@" mm ") + sprache["lblMin"];
                    else recFile = (Directory.GetFiles(einstellungen["savepath"]).Length + 1) + ". " + recZeitname + " " + DateTime.Now.ToString(@"dd.MM.yy HH ") + sprache["lblHours"] + DateTime.Now.ToString(@" mm ") + sprache["lblMin"];
                }
                else
                {
                    // The station name is the part of the tree path after the last backslash; with
                    // no backslash, `LastIndexOf` returns -1 and the whole string is used.
                    if (!recTitle.Trim().ToLower().Equals(station[ResumeIndex, 0].Substring(station[ResumeIndex, 0].LastIndexOf("\\") + 1).Trim().ToLower())) recFile = Directory.GetFiles(einstellungen["savepath"]).Length + 1 + ". " + recTitle + " " + station[ResumeIndex, 0].Substring(station[ResumeIndex, 0].LastIndexOf("\\") + 1) + " " + DateTime.Now.ToString(@"dd.MM.yy HH ") + sprache["lblHours"] + DateTime.Now.ToString(@" mm ") + sprache["lblMin"];
                    else recFile = (Directory.GetFiles(einstellungen["savepath"]).Length + 1) + ". " + station[ResumeIndex, 0].Substring(station[ResumeIndex, 0].LastIndexOf("\\") + 1) + " " + DateTime.Now.ToString(@"dd.MM.yy HH ") + sprache["lblHours"] + DateTime.Now.ToString(@" mm ") + sprache["lblMin"];
                }
                // Every name used is kept in recFiles, in the order the files were started.
                recFiles.Add(recFile);
                if (!direct)
                {
                    // The encoder takes its audio from the current `stream` and writes MP3 at the
                    // chosen bitrate with quality Q2.
                    _EncoderLAME = new EncoderLAME(stream);
                    _EncoderLAME.InputFile = null;
                    string outputName = Path.Combine(einstellungen["savepath"], recFile + ".mp3");
                    // A path over 255 characters is cut to 250 and given ".mp3" again, so it ends
                    // up 254 characters long.
                    _EncoderLAME.OutputFile = (outputName.Length > 255 ? outputName.Substring(0, 250) + ".mp3" : outputName);
                    _EncoderLAME.LAME_Bitrate = bitrate;
                    _EncoderLAME.LAME_Quality = EncoderLAME.LAMEQuality.Q2;
                    _EncoderLAME.Start(null, IntPtr.Zero, false);
                }
                else
                {
                    try                         // try to open the fileStream
                    {
                        // An already open `fileStream` is reused, so a new name is only opened
                        // when none exists.
                        if (fileStream == null)
                            fileStream = File.OpenWrite(Path.Combine(einstellungen["savepath"], recFile + "." + fileExtension));
                    }
                    catch                       // Problem: e.g. write-protected dir, file in use, disk full...
                    {
                        // If the file cannot be opened, its full path is shown and the application
                        // exits.
                        MessageBox.Show(Path.Combine(einstellungen["savepath"], recFile + "." + fileExtension));
                        Application.Exit();
                    }
		        }
			}
		}
		
        #endregion

        #region Useragent
		// Useragent ändern
		private void useragent_change()
		{
	        // A new agent form is made on each call, and its handlers bring the main window back.
	        frmUseragent = new agent();
	        // Event wenn Form die Visible-Eigenschaft ändert
	        frmUseragent.VisibleChanged += new EventHandler(useragent_VisibleChanged);
	        frmUseragent.FormClosing +=new FormClosingEventHandler(useragent_FormClosing);
			// um Metabox(Agent) zu aktualisieren
	        RadioBaum.SelectedNode = RadioBaum.SelectedNode;
	        frmUseragent.Show();
			msgShow(sprache["msgSound"]);
	        // The main form stays hidden until the agent form changes visibility or closes.
	        Visible = false;
        }
        
		// Rückschreiben der alten Lautstärke wenn Form einen bestimmten Zustand hat
		private void useragent_FormClosing(object sender, FormClosingEventArgs e)
		{
			// When `mute` is set, `volume_mute` is called as the agent form closes.
			if(mute)
                volume_mute();
			Visible = true;
		}
		// Form sichtbar
        private void useragent_VisibleChanged(object sender, EventArgs e)
		{
        	Visible = true;
        }
        #endregion
		
        #region Umbenennung Favorit
		private void rename()
		{
			// `r` is the `station` row of the selected favourite, and its URL and third field go
			// into the new entry.
			int r = IndexOfSender(1);
			RadioBaum.SelectedNode.Text = metaText.Text.Trim();
			// The favourites are written to `fav2.rb`, which then replaces `fav.rb` by a delete
			// followed by a move.
			using(StreamWriter sw = new StreamWriter("fav2.rb"))
			{
				using (StreamReader sr = new StreamReader("fav.rb"))
				{
					string line = String.Empty;
			        while((line = sr.ReadLine()) != null)
			        {
                        // Each line is decrypted with "ohne" and written back encrypted the same
                        // way.
                        line = DecryptMessage(line, "ohne");
						// The favourite with the selected station's name is dropped, and the renamed
						// entry is added at the end.
						if(!(sprache["lblFav"] + "\\" + line).StartsWith(station[r,0] + "|"))
							sw.WriteLine(EncryptMessage(line, "ohne"));
			        }
					sr.Dispose();
					// The renamed entry is written in the form "name|station[r,1]|station[r,2]".
					sw.WriteLine(EncryptMessage(metaText.Text.Trim() + "|" + station[r,1] + "|" +  station[r,2], "ohne"));
				}
			}
			File.Delete("fav.rb");
			File.Move("fav2.rb", "fav.rb");
			// The `favoriten` entry is keyed by the new node text, and the `station` path is set
			// to the node's new full path.
			favoriten[RadioBaum.SelectedNode.Text] = metaText.Text.Trim();
			station[r, 0] = RadioBaum.SelectedNode.FullPath;
		}

        // Aufrufe--Fenster klein, Useragent, Favorit hinzufügen, Umbenennung
		private void trayLabel_Click(object sender, EventArgs e)
		{
			WindowState = FormWindowState.Minimized;
		}
		private void agentLabel_Click(object sender, EventArgs e)
		{
			useragent_change();
		}
		private void favpublicLabel_Click(object sender, EventArgs e)
		{
			favAdd();
		}
		private void favrenameLabel_Click(object sender, EventArgs e)
		{
			// Naming the text box "rename" and keeping the old node text in
			// `einstellungen["rename"]` puts the text field into rename mode before it is shown.
			metaText.Name = "rename";
			einstellungen["rename"] = RadioBaum.SelectedNode.Text;
			text_feld();
			btnExit.Text = sprache["btnRename"];
		}
		#endregion

		#region Hilfsfunktionen

		private void Share_Click(object sender, EventArgs e)
		{
			share();
		}
		
		private void share()
		{
			// Sharing needs at least one subdirectory in `basePath` or a playlist file with one of
			// the listed endings; `EndsWith` here is case-sensitive.
			if(Directory.GetDirectories(basePath).Length == 0 && Directory.GetFiles(basePath).Where(s => s.EndsWith(".asx") || s.EndsWith(".m3u") || s.EndsWith(".wax") || s.EndsWith(".pls") || s.EndsWith(".ram") || s.EndsWith(".txt")).ToArray().Length == 0)
			{
				MessageBox.Show(sprache["msgPlaylist"], "Playlist");
	            return;
			}
            // Any old `radio.rb` is removed before `radio_rb` runs.
            if (File.Exists("radio.rb")) { File.Delete("radio.rb"); }
	        // The loading sound loops in a stream of its own while radio_rb runs, so the radio
	        // stream is not touched, and is freed once it returns.
	        int load = Bass.BASS_StreamCreateFile("sounds\\load.mp3", 0L, 0L, BASSFlag.BASS_SAMPLE_LOOP);
	        Bass.BASS_ChannelPlay(load, false);
	        radio_rb("geprüft");
	        Bass.BASS_StreamFree(load);
	        // The thank-you stream is created with autofree, so BASS releases it after playback.
	        Bass.BASS_ChannelPlay(Bass.BASS_StreamCreateFile("sounds\\thank.mp3", 0L, 0L, BASSFlag.BASS_STREAM_AUTOFREE), false);
		}
		
		// Lautstärke hoch
		private void VolumeUp_Click(object sender, EventArgs e)
		{
			// The current volume is read into `savedVolume` and changed by 0.1; if the read fails,
			// the last `savedVolume` is written back unchanged.
			if (Bass.BASS_ChannelGetAttribute(stream, BASSAttribute.BASS_ATTRIB_VOL, ref savedVolume))
	        	savedVolume += 0.1F;
	        Bass.BASS_ChannelSetAttribute(stream, BASSAttribute.BASS_ATTRIB_VOL, savedVolume);
		}
		
		// Lautstärke runter
		private void VolumeDown_Click(object sender, EventArgs e)
		{
			if (Bass.BASS_ChannelGetAttribute(stream, BASSAttribute.BASS_ATTRIB_VOL, ref savedVolume))
	        	savedVolume -= 0.1F;
	        Bass.BASS_ChannelSetAttribute(stream, BASSAttribute.BASS_ATTRIB_VOL, savedVolume);
		}
		
		// Pausieren bzw weiterspielen
		private void Pause_Click(object sender, EventArgs e)
		{
			volume_mute();
		}
		
		private void menuMutebox_Click(object sender, EventArgs e)
		{
			mutebox();
		}
		
		private void mutebox()
		{
			// The menu check mark and the "mutebox" setting are switched together between "yes"
			// and "no".
			if(menuMutebox.Checked)
			{
				einstellungen["mutebox"] = "no";
				menuMutebox.Checked = false;
			}
			else
			{
				einstellungen["mutebox"] = "yes";
				menuMutebox.Checked = true;
			}
		}
		
		private void menuSendbox_Click(object sender, EventArgs e)
		{
			sendbox();
		}
		
		private void sendbox()
		{
			// Like `mutebox`, this switches the "sendbox" setting and its check mark together.
			if(menuSendbox.Checked)
			{
				einstellungen["sendbox"] = "no";
				menuSendbox.Checked = false;
			}
			else
			{
				einstellungen["sendbox"] = "yes";
				menuSendbox.Checked = true;
			}
		}
		
		private void menuReset_Click(object sender, EventArgs e)
		{
			// The reset item restores the default settings through `settings_default`.
			settings_default();
		}
		#endregion
		
		#region Ressourcenfreigabe
		// Freigabe der Ressourcen
		#endregion
		
	}
}
