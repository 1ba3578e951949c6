/*
 * Services of the netradio form for purchase codes, station submission, tree building from sorted
 * server lists, default settings, muting and optional prompts. They share the station array, the
 * tree list, StationIndex, the einstellungen and sprache tables, and the admin, nStart and mute
 * flags. One path runs from code_pruefen to ProcessPayment. Another runs from paypal_Click or
 * btnPublic_Click through publication to maske, whose send button calls maske_Send.
 * internet_hinzufuegen and ungeprueft add stations to the tree, and link_auf_server_loeschen
 * removes entries on the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Mail;
using Un4seen.Bass;
using Un4seen.Bass.AddOn.Tags;
using Un4seen.Bass.Misc;
using Microsoft.Win32;
using static RadioBox.crypt;

namespace RadioBox
{
  public partial class netradio:Form
  {
    /// <summary>
    /// Downloads the links bought with a code. A blank reply means a wrong code and a network error
    /// shows the server message; otherwise the links are collected before ProcessPayment decides
    /// about the selected station.
    /// </summary>
    private void code_pruefen(string code)
    {
      WebClient wc=new WebClient();
      string downstr=string.Empty;
      List<string> urls=new List<string>();
      try
      {
        // The code appears twice in the request path; any exception, including a failed download,
        // lands in the catch that reports a server problem.
        downstr=httpDownload(URL+_url+"pp/"+code+"/"+code);
        // A whitespace-only reply counts as a wrong code: a message is shown, the text field is
        // reset and nothing is stored.
        if(downstr.Trim().Length==0)
        {
          MessageBox.Show(sprache["msgPW"],"Error");
          text_feld();
          return;
        }
        // The code is stored only after a non-empty reply.
        einstellungen["code"]=code;
        // gekauft is rebuilt from scratch on every check.
        gekauft.Clear();
        foreach(string item in downstr.Split('\n'))
        {
          if(item.Trim().Length==0) continue;
          else if(item.Contains("://")&&!urls.Contains(item.Trim()))
          {
            urls.Add(item.Trim());
            gekauft.Add(item.Trim());
          }
        }
      }
      catch
      {
        MessageBox.Show(sprache["msgServer"],sprache["lblInet"]);
        return;
      }
      // Reached only after a successful download.
      ProcessPayment(urls,code);
    }

    private void ProcessPayment(List<string> urls,string code)
    {
      // Uses the selected station's address as the link to check.
      string url=station[IndexOfSender(1),1].Trim();
      // For this host the port is dropped and "_128?" appended, so both comparisons below use that
      // form.
      if(url.Contains("eu7.101.ru")) url=url.Replace("101.ru:8000","101.ru")+"_128?";
      // Enters the purchase logic when column 2 is not a rooted local path, or when the address is
      // not yet in gekauft.
      if(!(station[IndexOfSender(1),2].Contains(":\\")||Path.IsPathRooted(station[IndexOfSender(1),2]))||!gekauft.Contains(url))
      {
        // The number after the last 'L' in the code is compared with urls.Count. For example, with
        // code "AB7L3" and two links, 3 differs from 2, so this new address is added and
        // registered. A non-numeric tail throws here.
        if(!urls.Contains(url)&&Convert.ToInt32(code.Substring(code.LastIndexOf("L")+1))!=urls.Count)
        {
          urls.Add(url);
          WebClient myclient=new WebClient();
          try
          {
            // The mail carries the tree path with '\' replaced by '|' plus the address; the count
            // in the subject is the new urls.Count.
            Mail_Send("radiobox","support","radiobox","der "+urls.Count+" Link von "+code+" gekauft",
              RadioBaum.SelectedNode.FullPath.Replace("\\","|")+"|"+url,false);
            // Registers the address for the code on the server without waiting for the reply.
            myclient.DownloadStringAsync(new Uri(URL+_url+"pp.php?pp="+code+"&ppu="+url.Replace("&","AMPERSAND")));
            // Favourite and chart entries carry a "(first, second)" suffix in their node text,
            // which is split out for the chart request.
            if(RadioBaum.SelectedNode.FullPath.StartsWith(sprache["lblFav"])||RadioBaum.SelectedNode.FullPath.StartsWith("Topcharts"))
            {
              // Example: "Fav\Song (a, b)" gives path "Song (a, b)", title "Song", firstValue "a"
              // and secondValue "b".
              string path=RadioBaum.SelectedNode.FullPath.Substring(RadioBaum.SelectedNode.FullPath.IndexOf("\\")+1).Replace("\\","|");
              string title=path.Substring(0,path.LastIndexOf("(")).Trim();
              string firstValue=path.Substring(path.LastIndexOf("(")+1);
              string secondValue=path.Substring(path.LastIndexOf(",")+1);
              firstValue=firstValue.Substring(0,firstValue.IndexOf(",")).Trim();
              secondValue=secondValue.Substring(0,secondValue.IndexOf(")")).Trim();
              myclient.DownloadStringAsync(new Uri(URL+_url+"top.php?go="+firstValue+"|"+secondValue+"|"+title+"|"+url.Trim().Substring(url.Trim().IndexOf("://")+3).Replace("&","AMPERSAND")));
            }
            else myclient.DownloadStringAsync(new Uri(URL+_url+"top.php?go="+RadioBaum.SelectedNode.FullPath.Substring(RadioBaum.SelectedNode.FullPath.IndexOf("\\")+1).Replace("\\","|")+"|"+url.Trim().Substring(url.Trim().IndexOf("://")+3).Replace("&","AMPERSAND")));
          }
          catch
          {
          }
        }
        else if(!urls.Contains(url)&&Convert.ToInt32(code.Substring(code.LastIndexOf("L")+1))==urls.Count)
        {
          // When the number from the code equals the link count and the address is new, the user
          // is asked to buy and the method returns early.
          DialogResult result=MessageBox.Show(sprache["msgBuy"],sprache["lblBuy"],
            MessageBoxButtons.YesNo,MessageBoxIcon.Question);
          if(result==DialogResult.Yes) paypal_site();
          // With the mute flag set, volume_mute toggles the channel volume.
          if(mute) volume_mute();
          return;
        }
      }
      // Shows the address with the remaining count; a code ending in "L5" with three links shows
      // "URL (2):".
      text_feld();
      metaText.AccessibleName="URL ("+(Convert.ToInt32(code.Substring(code.LastIndexOf("L")+1))-urls.Count)+"):";
      lblText.Text="URL ("+(Convert.ToInt32(code.Substring(code.LastIndexOf("L")+1))-urls.Count)+"):";
      metaText.Text=url;
    }

    /// <summary>
    /// Switches the main window into buy mode: the tree is hidden and publication shows the amount
    /// list.
    /// </summary>
    private void paypal_Click(object sender,EventArgs e)
    {
      btnPublic.Text=sprache["lblBuy"];
      btnPublic.Visible=true;
      btnCancel.Visible=true;
      RadioBaum.Visible=false;
      publication();
    }

    private void btnPublic_Click(object sender,EventArgs e)
    {
      publication();
    }

    /// <summary>
    /// Three states, chosen by the button text and by whether lstBuy is visible. The first buy
    /// click shows the amount list, and the second opens the payment page and restores the view.
    /// Any other button text opens the submission form as a non-admin.
    /// </summary>
    private void publication()
    {
      if(btnPublic.Text.Equals(sprache["lblBuy"])&&!lstBuy.Visible)
      {
        lblText.Text="PayPal (Euro):";
        metaText.Visible=false;
        btnExit.Visible=false;
        btnAdd.Visible=false;
        lstBuy.Visible=true;
        lstBuy.AccessibleName="Euro: ";
        // Preselecting the first amount ensures paypal_site always finds an amount in lstBuy.Text.
        lstBuy.SelectedIndex=0;
        lstBuy.Focus();
      }
      else if(btnPublic.Text.Equals(sprache["lblBuy"])&&lstBuy.Visible)
      {
        paypal_site();
        btnExit.Visible=true;
        text_escape();
      }
      else
      {
        admin=false;
        maske();
      }
    }

    private void maske_btnSend_Click(object sender,EventArgs e)
    {
      maske_Send();
    }

    /// <summary>
    /// After a submission (nStart), the msgStart question is asked: Yes sets setdel and closes
    /// everything, No shows the window again. Without a submission, the main window or the search
    /// window returns, whichever was in use.
    /// </summary>
    private void maske_Closing(object sender,EventArgs e)
    {
      if(nStart)
      {
        // The second button, No, is the default.
        DialogResult result=MessageBox.Show(sprache["msgStart"],"Info",
          MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2);
        if(result==DialogResult.Yes)
        {
          setdel=true;
          all_Close();
          nStart=false;
        }
        else Visible=true;
      }
      else
      {
        if(search.pos==-1) Visible=true;
        else frmSearch.Visible=true;
      }
      if(mute) volume_mute();
    }

    /// <summary>
    /// sortierung values are '|'-separated: country, area or a marker, city, title, and the address
    /// without scheme. With sort, nodes nest country &gt; area &gt; city &gt; title, or country
    /// &gt; city &gt; title when parts[1] is the marker; without sort each key becomes a flat
    /// child. Every leaf goes into tree and gets a station row, with zeichen in column 2.
    /// </summary>
    private void internet_hinzufuegen(string name,string zeichen,bool sort)
    {
      // An empty sortierung adds nothing, not even the root node.
      if(sortierung.Count>0)
      {
        rootNode=new TreeNode(name);

        // Each dictionary maps a composite key to the child index of its node, so a repeated
        // country, area or city reuses the existing node instead of adding a duplicate.
        Dictionary<string,int> sortCity=new Dictionary<string,int>();
        Dictionary<string,int> sortCountry=new Dictionary<string,int>();
        Dictionary<string,int> sortAreal=new Dictionary<string,int>();

        for(int i=0;i<sortierung.Count;i++)
        {
          parts=sortierung.Values[i].Split('|');
          string countryKey=parts[0];
          // Example: "DE|Bavaria|Munich|Radio|x.y/z" gives areaKey "DE|Bavaria" and entryKey
          // "DE|Bavaria|Munich"; with the marker in parts[1], "DE|marker|Berlin|Radio|x.y" gives
          // "DE|Berlin" and "DE|Berlin|Radio".
          string areaKey=!parts[1].Equals("яяяunknownareal")?countryKey+'|'+parts[1]:countryKey+'|'+parts[2];
          string entryKey=!parts[1].Equals("яяяunknownareal")?areaKey+'|'+parts[2]:areaKey+'|'+parts[3];

          if(sort)
          {
            if(!sortCountry.ContainsKey(countryKey))
            {
              rootNode.Nodes.Add(countryKey);
              // Countries are only ever added here, so sortCountry.Count before the add equals the
              // new node's index.
              sortCountry.Add(countryKey,sortCountry.Count);
            }
            if(!sortAreal.ContainsKey(areaKey))
            {
              rootNode.Nodes[sortCountry[countryKey]].Nodes.Add(areaKey.Split('|')[1]);
              // GetNodeCount(false)-1 is the index of the node just added under that country.
              sortAreal.Add(areaKey,rootNode.Nodes[sortCountry[countryKey]].GetNodeCount(false)-1);
            }
            if(!sortCity.ContainsKey(entryKey))
            {
              rootNode.Nodes[sortCountry[countryKey]].Nodes[sortAreal[areaKey]].Nodes.Add(entryKey.Split('|')[2]);
              sortCity.Add(entryKey,rootNode.Nodes[sortCountry[countryKey]].Nodes[sortAreal[areaKey]].GetNodeCount(false)-1);
              // A match with the url setting marks this node as recDatei; for four-level entries
              // the title leaf below replaces it.
              if(einstellungen["url"].Equals("http://"+parts[4]))
              {
                recDatei=rootNode.Nodes[sortCountry[countryKey]].Nodes[sortAreal[areaKey]].Nodes[sortCity[entryKey]];
              }
            }
            if(!parts[1].Equals("яяяunknownareal"))
            {
              // Four-level entry: the title becomes a leaf under the city, that leaf goes into
              // tree, and entryKey is extended by the title so column 0 holds the full path.
              rootNode.Nodes[sortCountry[countryKey]].Nodes[sortAreal[areaKey]].Nodes[sortCity[entryKey]].Nodes.Add(parts[3]);
              if(einstellungen["url"].Equals("http://"+parts[4]))
                recDatei=rootNode.Nodes[sortCountry[countryKey]].Nodes[sortAreal[areaKey]].Nodes[sortCity[entryKey]].LastNode;
              tree.Add(rootNode.Nodes[sortCountry[countryKey]].Nodes[sortAreal[areaKey]].Nodes[sortCity[entryKey]].Nodes[rootNode.Nodes[sortCountry[countryKey]].Nodes[sortAreal[areaKey]].Nodes[sortCity[entryKey]].GetNodeCount(false)-1]);
              entryKey+='|'+parts[3];
            }
            else tree.Add(rootNode.Nodes[sortCountry[countryKey]].Nodes[sortAreal[areaKey]].Nodes[rootNode.Nodes[sortCountry[countryKey]].Nodes[sortAreal[areaKey]].GetNodeCount(false)-1]);
          }
          else
          {
            // Without sort, the sortierung key itself becomes the node text.
            rootNode.Nodes.Add(sortierung.Keys[i]);
            if(einstellungen["url"].Equals("http://"+parts[4]))
              recDatei=rootNode.LastNode;
            tree.Add(rootNode.Nodes[rootNode.GetNodeCount(false)-1]);
          }
            // Column 0 example: name "Web" and entryKey "DE|Bavaria|Munich|Radio" give
            // "Web\DE\Bavaria\Munich\Radio".
            if(sort) station[StationIndex,0]=name+"\\"+entryKey.Replace("|","\\");
            else station[StationIndex,0]=name+"\\"+sortierung.Keys[i];
            station[StationIndex,1]="http://"+parts[4];
            station[StationIndex,2]=zeichen;
            // Only the first station matching the saved radio address becomes startSender.
            if(einstellungen["radio"].Trim().Equals(station[StationIndex,1].Trim())&&startSender==null)
              startSender=tree[tree.Count-1];
          StationIndex++;
        }
        RadioBaum.Nodes.Add(rootNode);
        Controls.Add(RadioBaum);
      }
    }

    /// <summary>
    /// Places an unchecked station under a single unchecked root. That root stays last, or just
    /// before the recordings root when the recordings root is last. A new country &gt; city &gt;
    /// title chain is added each time, even if the country already exists.
    /// </summary>
    private void ungeprueft(string country,string city,string title,string url)
    {
      int rootCount=RadioBaum.Nodes.Count;
      // First branch: the last root is neither the recordings nor the unchecked root, or it
      // already is the unchecked root.
      if(!RadioBaum.Nodes[rootCount-1].Text.Equals(sprache["lblUnchecked"])
          &&!RadioBaum.Nodes[rootCount-1].Text.Equals(sprache["lblRec"])||
          RadioBaum.Nodes[rootCount-1].Text.Equals(sprache["lblUnchecked"]))
      {
        // rootCount becomes Index+1 so that Nodes[rootCount-1] addresses the root just appended.
        if(!RadioBaum.Nodes[rootCount-1].Text.Equals(sprache["lblUnchecked"]))
          rootCount=RadioBaum.Nodes.Add(sprache["lblUnchecked"]).Index+1;
      }
      else if(RadioBaum.Nodes[RadioBaum.Nodes.Count-1].Text.Equals(sprache["lblRec"])&&
              !RadioBaum.Nodes[RadioBaum.Nodes.Count-2].Text.Equals(sprache["lblUnchecked"])
              ||RadioBaum.Nodes[RadioBaum.Nodes.Count-2].Text.Equals(sprache["lblUnchecked"]))
      {
        // With the recordings root last, the unchecked root is inserted before it unless it
        // already sits second to last; either way it ends up at Count-2, which is
        // Nodes[rootCount-1].
        if(!RadioBaum.Nodes[RadioBaum.Nodes.Count-2].Text.Equals(sprache["lblUnchecked"]))
          RadioBaum.Nodes.Insert(RadioBaum.Nodes.Count-1,sprache["lblUnchecked"]);
        rootCount=RadioBaum.Nodes.Count-1;
      }
      // The unchecked root is now Nodes[rootCount-1], last or just before the recordings.
      RadioBaum.Nodes[rootCount-1].Nodes.Add(country);
      int countryCount=RadioBaum.Nodes[rootCount-1].Nodes.Count;
      RadioBaum.Nodes[rootCount-1].Nodes[countryCount-1].Nodes.Add(city);
      int cityCount=RadioBaum.Nodes[rootCount-1].Nodes[countryCount-1].Nodes.Count;
      RadioBaum.Nodes[rootCount-1].Nodes[countryCount-1].Nodes[cityCount-1].Nodes.Add(title);
      tree.Add(RadioBaum.Nodes[rootCount-1].Nodes[countryCount-1].Nodes[cityCount-1].LastNode);
      // The row index comes from stationInsert, not from StationIndex.
      int index=stationInsert();
      station[index,0]=sprache["lblUnchecked"]+"\\"+country+"\\"+city+"\\"+title;
      station[index,1]=url;
      station[index,2]="check";
    }

    private void menuUrlshow_Click(object sender,EventArgs e)
    {
      URL_Anzeige();
    }

    private void URL_Anzeige()
    {
      metaText.Name="urlshow";
      text_feld();
    }

    /// <summary>
    /// Toggles: a volume of 0 or below restores savedVolume and clears the menuPause tick, while
    /// any audible volume is muted and the tick is set.
    /// </summary>
    private void volume_mute()
    {
      float muteVol=0;
      Bass.BASS_ChannelGetAttribute(stream,BASSAttribute.BASS_ATTRIB_VOL,ref muteVol);
      if(muteVol<=0)
      {
        Bass.BASS_ChannelSetAttribute(stream,BASSAttribute.BASS_ATTRIB_VOL,savedVolume);
        menuPause.Checked=false;
      }
      else
      {
        Bass.BASS_ChannelSetAttribute(stream,BASSAttribute.BASS_ATTRIB_VOL,0);
        menuPause.Checked=true;
      }
    }

    /// <summary>
    /// Rewrites settings.ini from scratch with default values, each line passed through
    /// EncryptMessage. Errors are swallowed, and setdel and all_Close run whether or not writing
    /// succeeded.
    /// </summary>
    private void settings_default()
    {
      try
      {
        File.Delete("settings.ini");
        // System_Language runs before writing, so einstellungen["lang"] is set for the lang= line.
        System_Language();

        StreamWriter writer=new StreamWriter("settings.ini");
        writer.WriteLine(EncryptMessage("{Language}","ohne"));
        writer.WriteLine(EncryptMessage("lang="+einstellungen["lang"],"ohne"));
        writer.WriteLine(EncryptMessage("{Volume}","ohne"));
        writer.WriteLine(EncryptMessage("vol="+50,"ohne"));
        writer.WriteLine(EncryptMessage("mute="+"yes","ohne"));
        writer.WriteLine(EncryptMessage("{Radio}","ohne"));
        writer.WriteLine(EncryptMessage("useragent="+"off","ohne"));
        writer.WriteLine(EncryptMessage("{Soundcards}","ohne"));

        // The search starts at device 1, because BASS device 0 is the no-sound device. It stops at
        // the first device flagged as default, or when BASS_GetDeviceInfo returns false after the
        // last one.
        Bass.BASS_SetConfig(BASSConfig.BASS_CONFIG_DEV_DEFAULT,true);
        BASS_DEVICEINFO sounddevice=new BASS_DEVICEINFO();
        for(int g=1;Bass.BASS_GetDeviceInfo(g,sounddevice);g++)
        {
          if(sounddevice.IsDefault)
          {
            writer.WriteLine(EncryptMessage("sound="+sounddevice.ToString().Trim(),"ohne"));
            break;
          }
        }
        writer.WriteLine(EncryptMessage("{Sort}","ohne"));
        writer.WriteLine(EncryptMessage("sort="+"yes","ohne"));
        writer.WriteLine(EncryptMessage("{Loading}","ohne"));
        writer.WriteLine(EncryptMessage("load="+"yes","ohne"));
        writer.WriteLine(EncryptMessage("autostart="+"no","ohne"));
        writer.WriteLine(EncryptMessage("desk="+"no","ohne"));
        writer.WriteLine(EncryptMessage("tray="+"no","ohne"));
        writer.WriteLine(EncryptMessage("last="+"yes","ohne"));
        writer.WriteLine(EncryptMessage("radio="+"","ohne"));
        writer.WriteLine(EncryptMessage("{Records}","ohne"));
        writer.WriteLine(EncryptMessage("savepath="+Path.Combine(Application.StartupPath,"records"),"ohne"));
        writer.WriteLine(EncryptMessage("tracks="+"yes","ohne"));
        writer.WriteLine(EncryptMessage("bitrate="+128,"ohne"));
        writer.WriteLine(EncryptMessage("bittime="+"0","ohne"));
        writer.WriteLine(EncryptMessage("title="+"","ohne"));
        writer.WriteLine(EncryptMessage("url="+"","ohne"));
        writer.WriteLine(EncryptMessage("start="+"","ohne"));
        writer.WriteLine(EncryptMessage("end="+"","ohne"));
        writer.WriteLine(EncryptMessage("{Messagebox}","ohne"));
        writer.WriteLine(EncryptMessage("mutebox="+"yes","ohne"));
        writer.WriteLine(EncryptMessage("sendbox="+"yes","ohne"));
        writer.WriteLine(EncryptMessage("mailbox="+"yes","ohne"));
        writer.WriteLine(EncryptMessage("{Hotkeys}","ohne"));
        writer.WriteLine(EncryptMessage("1="+1010083,"ohne"));
        writer.WriteLine(EncryptMessage("2="+1010080,"ohne"));
        writer.WriteLine(EncryptMessage("3="+1110083,"ohne"));
        writer.WriteLine(EncryptMessage("4="+1010038,"ohne"));
        writer.WriteLine(EncryptMessage("5="+1010040,"ohne"));
        writer.WriteLine(EncryptMessage("6="+1110070,"ohne"));
        writer.WriteLine(EncryptMessage("7="+"0010070","ohne"));
        writer.WriteLine(EncryptMessage("8="+"0010082","ohne"));
        writer.WriteLine(EncryptMessage("9="+"0110082","ohne"));
        writer.WriteLine(EncryptMessage("10="+"0000046","ohne"));
        writer.WriteLine(EncryptMessage("11="+"0010073","ohne"));
        writer.WriteLine(EncryptMessage("12="+"00000121","ohne"));
        writer.WriteLine(EncryptMessage("13="+"0010078","ohne"));
        writer.WriteLine(EncryptMessage("14="+"01000121","ohne"));
        writer.WriteLine(EncryptMessage("15="+"00000112","ohne"));
        writer.WriteLine(EncryptMessage("16="+"01000112","ohne"));
        writer.WriteLine(EncryptMessage("17="+"00000123","ohne"));
        writer.WriteLine(EncryptMessage("18="+"00000114","ohne"));
        writer.WriteLine(EncryptMessage("19="+"00000116","ohne"));
        writer.WriteLine(EncryptMessage("20="+"0010085","ohne"));
        writer.WriteLine(EncryptMessage("21="+"00000115","ohne"));
        writer.WriteLine(EncryptMessage("22="+"00000113","ohne"));
        writer.Close();
      }
      catch
      {
      }
      // Reached after success and after failure alike.
      setdel=true;
      all_Close();
    }

    private void help()
    {
      Process P=new Process();
      // Opens the manual for the current language; lang "de" opens Manual\readme_de.htm through
      // ShellStart.
      P.StartInfo=ShellStart(Path.Combine("Manual","readme_"+einstellungen["lang"]+".htm"));
      P.Start();
      SetForegroundWindow(P.MainWindowHandle);
    }

    /// <summary>
    /// Stops playback while the save dialog is open. On OK playback resumes, the archive is
    /// downloaded, a sound plays and the program closes; on cancel the program closes as well.
    /// </summary>
    private void Save_Update(WebClient wc)
    {
      setdel=false;
      saveFile.FileName="radiobox.zip";
      saveFile.Filter="zip Archive|*.zip";
      saveFile.Title="Update";
      Bass.BASS_ChannelStop(stream);
      if(saveFile.ShowDialog()==DialogResult.OK)
      {
        Bass.BASS_ChannelPlay(stream,false);
        // DownloadFile blocks until the archive has been written.
        wc.DownloadFile(new Uri(URL+"radiobox.php?lang="+einstellungen["lang"]),saveFile.FileName);

        System.Media.SystemSounds.Asterisk.Play();
        all_Close();
      }
      else all_Close();
    }

    /// <summary>
    /// The amount chosen in lstBuy is appended to the payment address; with mute set, playback
    /// stops first, and any failure to start the page is ignored.
    /// </summary>
    private void paypal_site()
    {
      string url="http://www.paypal.me/EXAMPLE_ACCOUNT/"+lstBuy.Text.Trim();
      if(mute) PlayStop();
      try
      {
        Process P=new Process();
        P.StartInfo=ShellStart(url);
        P.Start();
        SetForegroundWindow(P.MainWindowHandle);
      }
      catch
      {
      }
    }

    /// <summary>
    /// Optional Yes/No prompts for the sound question and the mail question, each with a box that
    /// turns the prompt off.
    /// </summary>
    private void msgShow(string nachricht)
    {
      BASSActive playing=Bass.BASS_ChannelIsActive(stream);
      float volume=0;
      Bass.BASS_ChannelGetAttribute(stream,BASSAttribute.BASS_ATTRIB_VOL,ref volume);
      // The sound question is skipped unless the stream is playing and audible.
      if(!(playing==BASSActive.BASS_ACTIVE_PLAYING&&volume>0)&&nachricht.Equals(sprache["msgSound"])) return;
      // A prompt appears only while its setting, mutebox or sendbox, is "yes".
      if(einstellungen["mutebox"].Equals("yes")&&nachricht.Equals(sprache["msgSound"])
          ||einstellungen["sendbox"].Equals("yes")&&nachricht.Equals(sprache["msgMail"]))
      {
        frmMessageBoxWithCheckBox checkBoxMessageBox=new frmMessageBoxWithCheckBox(
          nachricht+"?",nachricht,sprache["msgShow"],
          frmMessageBoxWithCheckBox.CheckBoxState.Unchecked,
          frmMessageBoxWithCheckBox.CustomMessageBoxButtons.YesNo,
          frmMessageBoxWithCheckBox.CustomMessageBoxIcons.Question);
        checkBoxMessageBox.ShowDialog();
        // Yes sets mute for the sound question or stores "yes" in mailbox for the mail question;
        // any other answer sets the opposite.
        if(checkBoxMessageBox.DialogResult.ToString().Equals("Yes"))
        {
          if(nachricht.Equals(sprache["msgSound"])) mute=true;
          else einstellungen["mailbox"]="yes";
        }
        else
        {
          if(nachricht.Equals(sprache["msgSound"])) mute=false;
          else einstellungen["mailbox"]="no";
        }
        // A ticked box turns the prompt off for good and writes the current answer to settings, so
        // it is applied later without asking.
        if(checkBoxMessageBox.chkOption.Checked)
        {
          if(nachricht.Equals(sprache["msgSound"]))
          {
            Write_Settings("mutebox=","no");
            einstellungen["mutebox"]="no";
            menuMutebox.Checked=false;

            if(mute)
            {
              Write_Settings("mute=","yes");
              einstellungen["mute"]="yes";
              menuPause.Checked=true;
            }
            else
            {
              Write_Settings("mute=","no");
              einstellungen["mute"]="no";
              menuPause.Checked=false;
            }
          }
          else
          {
            Write_Settings("sendbox=","no");
            einstellungen["sendbox"]="no";
            menuSendbox.Checked=false;
            if(einstellungen["mailbox"].Equals("yes")) Write_Settings("mailbox=","yes");
            else Write_Settings("mailbox=","no");
          }
        }
      }
      // Also reached when no prompt was shown, so an earlier mute choice still toggles the volume.
      if(mute) volume_mute();
    }

    /// <summary>
    /// A minimized window is restored first, so SetForegroundWindowEx brings up a visible window.
    /// </summary>
    private void front_prog()
    {
      if(WindowState==FormWindowState.Minimized)
      {
        WindowState=FormWindowState.Normal;
        Activate();
      }
      Visible=true;
      RadioBaum.Focus();
      SetForegroundWindowEx(this);
    }

    /// <summary>
    /// Opens the submission form, with urlopen first set from the text field. As admin outside
    /// favourites, the form is prefilled from the station path: five segments mean
    /// root\country\area\city\title, and four mean root\country\city\title, with the area shown as
    /// Unsorted. In favourites mode only the title is filled.
    /// </summary>
    private void maske()
    {
      einstellungen["urlopen"]=metaText.Text.Trim();
      frmMaske=new maske();
      frmMaske.FormClosing+=new FormClosingEventHandler(maske_Closing);
      frmMaske.btnSend.Click+=new EventHandler(maske_btnSend_Click);
      if(admin&&!RadioBaum.SelectedNode.FullPath.StartsWith(sprache["lblFav"]))
      {
        string entry=station[IndexOfSender(1),0];
        einstellungen["urlopen"]=station[IndexOfSender(1),1].Substring(7);
        frmMaske.lstCountry.Text=entry.Split('\\')[1];
        frmMaske.lstAreal.Text=entry.Split('\\').Length==5?entry.Split('\\')[2]:sprache["lblUnsorted"];
        frmMaske.lstCity.Text=entry.Split('\\').Length==5?entry.Split('\\')[3]:entry.Split('\\')[2];
        frmMaske.txtTitle.Text=entry.Split('\\').Length==5?entry.Split('\\')[4]:entry.Split('\\')[3];
      }
      else if(search.pos==-1&&RadioBaum.SelectedNode.FullPath.StartsWith(sprache["lblFav"])&&favoritesMode)
      {
        einstellungen["admin"]="";
        try
        {
          // Whether the lookup yields null or throws, pass ends up as an empty string.
          if(einstellungen["pass"]==null) einstellungen["pass"]="";
        }
        catch
        {
          einstellungen["pass"]="";
        }
        string entry=station[IndexOfSender(1),0];
        einstellungen["urlopen"]=station[IndexOfSender(1),1].Substring(7);
        try
        {
          // The title is the last segment up to any '(', so "Fav\Song (a, b)" gives "Song".
          frmMaske.txtTitle.Text=entry.Substring(entry.LastIndexOf("\\")+1).Split('(')[0].Trim();
        }
        catch
        {
          frmMaske.txtTitle.Text=entry.Substring(entry.LastIndexOf("\\")+1);
        }
      }
      else frmMaske.txtTitle.Clear();
      frmMaske.Show();
      text_escape();
      if(mute) volume_mute();
      Visible=false;
    }

    /// <summary>
    /// Country and city come from the free-text box when it is filled, otherwise from the list; the
    /// URL counts only if it contains "://". Unless all four fields are non-empty, nothing is sent
    /// and the form stays as it is.
    /// </summary>
    public void maske_Send()
    {
      string country=string.Empty,city=string.Empty,radio=string.Empty,url=string.Empty;
      if(frmMaske.txtCountry.Text.Trim().Length!=0) country=frmMaske.txtCountry.Text.Trim();
      else country=frmMaske.lstCountry.Text;
      if(frmMaske.txtCity.Text.Trim().Length!=0) city=frmMaske.txtCity.Text.Trim();
      else city=frmMaske.lstCity.Text;
      radio=frmMaske.txtTitle.Text.Trim();
      if(frmMaske.txtURL.Text.Trim().Contains("://")) url=frmMaske.txtURL.Text.Trim();
      string mailtext="Land: "+country+"\r\nStadt: "+city+"\r\nTitel: "+radio+"\r\nLink: "+url;
      if(country.Length!=0&&city.Length!=0&&radio.Length!=0&&url.Length!=0)
      {
        if(admin)
        {
          // An admin edit first reports the old entry as deleted (path with '|' plus the address
          // without scheme), then sends the new data as uploaded.
          string text=RadioBaum.SelectedNode.FullPath.Substring(RadioBaum.SelectedNode.FullPath.IndexOf("\\")+1).Replace("\\","|")+"|"+station[IndexOfSender(1),1].Substring(station[IndexOfSender(1),1].IndexOf("://")+3);
          Mail_Send("radiobox","radiobox","radiobox","deleted from "+einstellungen["pass"],text,false);
          Mail_Send("radiobox","radiobox","radiobox",einstellungen["pass"]+" admin on Server uploaded",mailtext,false);
        }
        else Mail_Send("radiobox","radiobox","radiobox","on Server uploaded",mailtext,false);
        // nStart makes maske_Closing ask the msgStart question when the form closes.
        nStart=true;
        frmMaske.lstCountry.SelectedIndex=0;
        frmMaske.txtCountry.Clear();
        frmMaske.txtCountry.Visible=false;
        frmMaske.txtCity.Clear();
        frmMaske.txtCity.Visible=false;
        frmMaske.txtTitle.Clear();
        frmMaske.txtURL.Clear();
        // A regular user stays in the form for another entry; an admin's form closes after one.
        if(!admin) frmMaske.lstCountry.Focus();
        else frmMaske.Close();
      }
    }

    /// <summary>
    /// Removes a station entry on the server. datei "topdel" searches the chart list and any other
    /// value the unchecked list, and datei also names the server script that is called.
    /// </summary>
    public void link_auf_server_loeschen(string datei,string kw)
    {
      SortedList<string,string> urlstrings=datei.Equals("topdel")?CityCountryCharts:CityCountryUnchecked;
      favoritesMode=false;
      // Without an active search the selection decides; otherwise the search position is used and
      // the search window is shown again.
      if(search.pos==-1) StationIndex=IndexOfSender(1);
      else
      {
        StationIndex=search.pos-removedNodes;
        frmSearch.Visible=true;
      }
      WebClient wc=new WebClient();
      string url=string.Empty,mailtext=string.Empty;
      // An admin common delete uses the station's own address, skips the list search and resets
      // admin.
      if(admin&&einstellungen["admin"].Equals("commondel"))
      {
        url=station[StationIndex,1].Substring(station[StationIndex,1].IndexOf("://")+3);
        mailtext=station[StationIndex,0]+"|"+station[StationIndex,1];
        admin=false;
      }
      else
      {
        foreach(KeyValuePair<string,string> ug in urlstrings)
        {
          if(ug.Key.Contains(station[StationIndex,1].Substring(station[StationIndex,1].IndexOf("://")+3)))
          {
            url=ug.Key.Trim();
            mailtext=url;
            break;
          }
        }
      }
      // The request is synchronous, and its exceptions are not caught here.
      wc.DownloadString(URL+_url+datei+".php?del="+url.Replace("&","AMPERSAND"));
      Mail_Send("radiobox","radiobox","radiobox","deleted from "+kw,mailtext,false);
    }
  }
}
