using System;
using System.Collections.Generic;

using UnityEngine;

using MIConvexHull;
using TriangleNet.Geometry;
using TriangleNet.Meshing;

using TMPro;

using System.IO.Compression;

using UnityEngine.UI;


using crypto;





public partial class mirandamain : MonoBehaviour {

	/// <summary>
	/// Per-physics-step driver: runs the guest state machine (multiuserclientconnected 1→2→4→5),
	/// applies session status answers, handles the join reply, runs the host state machine
	/// (isremotesession 1→2→4→5→6→7), then animates the split view and the library panel.
	/// </summary>
	void FixedUpdate () {
		if (Debug.isDebugBuild) {
			if (UnityEngine.Input.GetKey (KeyCode.F2) && Remote != null) {
				byte[] pingpacket = new byte[128];
				Array.Copy (BitConverter.GetBytes (remote.PING), 0, pingpacket, 0, 4);
				Array.Copy (BitConverter.GetBytes (Environment.TickCount), 0, pingpacket, 4, 4);
				Remote.sendtrame (pingpacket);
			}
		}

		if(!notfirst){
			offsettick=Environment.TickCount;
			notfirst=true;
		}
		
		if(multiuserclientconnected>0){
			switch(multiuserclientconnected){
			case 1:
				Remote = new remote ();
				Remote.connect (remoteclientserver);
				multiuserclientconnected=2;
				break;
			case 2:
				if (!Remote.connecting && pleaseloaddefered == 0) {
					if (!Remote.connected) {
						webiconclient.SetActive (false);
						EasyMessageBox.Show (language.gettranslation ("Echec à la connexion à la session multi utilisateurs: pas de réponse du serveur"),null,null,null,false,null,"OK",null);
						multiuserclientconnected = 0;
					}else{
						Remote.openclientsession (remoteclientslot,remoteclientwssession);
						multiuserclientconnected=4;
					}
				}
				break;
			case 4:
				if(!Remote.clientsessionopening){
					if(Remote.clientsessionopened){
						multiuserclientconnected=5;
					}else{
						webiconclient.SetActive (false);
						EasyMessageBox.Show (language.gettranslation ("Echec à la connexion à la session multi utilisateurs"),null,null,null,false,null,"OK",null);
						multiuserclientconnected=0;
					}
				}
				

				// Runs on every step while the session is still opening, so the device arrays and
				// the replay clock are rebuilt until state 5 is reached.
				remoteclientms = UnityEngine.Object.FindObjectsOfType<msystem>();
				remoteclientmsdisplayname = new string[remoteclientms.Length];
				remotemsclientstatus = new int[remoteclientms.Length];
				remotemsclientsclient = new int[remoteclientms.Length];
				remoteclientoffsettick=Environment.TickCount;
				remoteclientnotfirst=false;

				string remotepattern="(REMOTE:";
				msystem[] myremoteclientms = UnityEngine.Object.FindObjectsOfType<msystem>();
				for(int i=0;i<myremoteclientms.Length;i++){
					remotemsclientsclient [i] = -1;
					// Display names carrying "(REMOTE:n" reserve a device for guest slot n
					// (1-based, up to maxremoteclient); the digits are read just after the
					// pattern. Devices of other slots lose camera, selection, Python
					// and Scratch access.
					int pos=myremoteclientms [i].displayname.IndexOf (remotepattern);
					if(pos>=0){
						string code = myremoteclientms [i].displayname.Substring (pos + remotepattern.Length);
						int j = 0;
						// The digit scan stops at the first non-digit (the closing parenthesis)
						// or at the end of the name.
						while (j < code.Length && code[j] >= '0' && code [j] <= '9')
							j++;
						code=code.Substring (0,j);

						int slot = -1;
						Int32.TryParse (code, out slot);
						if (slot > 0 && slot <= maxremoteclient) {
							remotemsclientsclient [i]=slot-1;
							if (slot != remoteclientslotnum) {
								// client is reserved, system can't be edited.
								myremoteclientms [i].playercanattachcamera = false;
								myremoteclientms [i].playercanselect = false;
								myremoteclientms [i].playercanusepython = false;
								myremoteclientms [i].playercanusescratch = false;
							}
						}
					}
				}

				playmodeisrun = true;
				break;
			case 5:
				if (!Remote.connected) {
					multiuserclientconnected = 0;
					webiconclient.SetActive (false);
					EasyMessageBox.Show (language.gettranslation ("La connexion avec le serveur multi utilisateurs a été interrompue"),null,null,null,false,null,"OK",null);
				} else {


					// Key states are sent only when one of the 41 entries differs from the last
					// successful send. The copy into lastsentkeystats happens only after
					// sendtrame returns, so a failed send is retried on the next step.
					int ikeydiff = 0;
					while (ikeydiff < 41) {
						if (keystats.keystat [ikeydiff] != lastsentkeystats [ikeydiff]){
							break;
						}
						ikeydiff++;
					}
					if(ikeydiff<41){
						// Guest key packet: 16-byte header (marker, WS session number, slot
						// number, data length 41) followed by the 41 key bytes, 57 bytes in all.
						byte[] keypacket = new byte[41 + 16];
						Array.Copy (BitConverter.GetBytes (remote.DATA), 0, keypacket, 0, 4);
						Array.Copy (BitConverter.GetBytes (remoteclientwssessionnum), 0, keypacket, 4, 4); // WSSessionId
						Array.Copy (BitConverter.GetBytes (remoteclientslotnum), 0, keypacket, 8, 4); // SlotId
						Array.Copy (BitConverter.GetBytes (41), 0, keypacket, 12, 4); // Data length
						Array.Copy (keystats.keystat, 0, keypacket, 16, 41); // Keystats
						try{
							Remote.sendtrame (keypacket);
							Array.Copy(keystats.keystat,lastsentkeystats,41);
						}catch{}
					}

					int thistimestamp = Environment.TickCount - remoteclientoffsettick;
					int i = 0;
					while (i < remote.receivepackets.Count) {
						if (!remoteclientnotfirst) {
							remoteclientfirsttimestamp = remote.receivepackettimestamps [i];
							remoteclientnotfirst = true;
						}
						// Replay clock: a frame stamped T is due once local elapsed time reaches T
						// minus the first frame's stamp plus remoteclientdeltatime. With a first
						// stamp of 5000, a delta of 200 and a frame stamped 5300, it plays once
						// 500 ms have passed locally. The scan stops at the first frame not yet due.
						if (thistimestamp < remote.receivepackettimestamps [i] - remoteclientfirsttimestamp + remoteclientdeltatime)
							break;
						i++;
					}

					// i is now the newest due frame, or -1 when none is due.
					i--;

					if(i>=0){
						int j=16;
						// Frame layout after the 16-byte header: repeated [int32 device id][int32
						// length][payload]. A length that is negative or runs past the buffer ends
						// parsing, so a truncated frame applies only its complete records.
						while(j + 8 <= remote.receivepackets[i].Length){
							int msId=-1;
							int msDatalen= 0;
							msId=BitConverter.ToInt32(remote.receivepackets[i], j);
							j+=4;
							msDatalen=BitConverter.ToInt32(remote.receivepackets[i], j);
							j+=4;
							if (msDatalen < 0 || msDatalen > remote.receivepackets[i].Length - j)
								break;
							if (msId >= 0 && msId < remoteclientms.Length) {
								// Indices are mirrored: the host numbers devices in its own
								// FindObjectsOfType order and the guest reverses its array, so
								// host id 0 maps to the last local entry. Both sides rely on the
								// two orders being reverse of each other for the same scene.
								int msidx=(remoteclientms.Length-1)-msId;
								byte[] mydata = new byte[msDatalen];
								Array.Copy (remote.receivepackets [i], j, mydata, 0, msDatalen);
								if (msDatalen > 0) {
									remoteclientms[msidx]._receivenetworkpacket (mydata);
								}
							}
							if (msDatalen > 0)
								j+=msDatalen;
						}
						// Drops the played frame and every older one, so only the newest due frame
						// is applied and a guest that falls behind skips frames instead of
						// queueing them.
						for(;i>=0;i--){
							remote.receivepackets.RemoveAt (i);
							remote.receivepackettimestamps.RemoveAt (i);
						}
					}
				}
				break;
			}

			// Guest heartbeat at most once per second. It reports status, and the reply is handled
			// through phase31.
			if (Environment.TickCount - lasttimeremoteclient > 1000) {
				this.xyz.updateclientremotesession (multiuserclientsessionid, remoteclientslot, remotesessionstat, null);
				lasttimeremoteclient = Environment.TickCount;
			}
		}

		if(xyz.phase31==3){
			xyz.phase31=0;
			// Answers shorter than 5 characters fail as any answer without "*OKI*" does.
			if (xyz.answer31.Length < 5 || xyz.answer31.Substring (0, 5) != "*OKI*") {
				Debug.Log ("remote client update failed");
			} else {
				if(remoteclientms!=null){
					string[] records = xyz.answer31.Substring (5).Split (new char[] { '$' });
					// Status answers are '$'-separated, one "status*name" record per slot. The
					// last split element is the text after the final '$' and is not a record,
					// hence the -1.
					int nrecords = Math.Min (remoteclientms.Length, records.Length - 1);
					for (int i = 0; i < nrecords; i++) {
						string[] info = records [i].Split (new char[] { '*' });
						if (info.Length > 1) {
							for (int j = 0; j < remoteclientms.Length; j++) {
								if (remotemsclientsclient [j] == i) {
									remoteclientmsdisplayname [j] = info [1];
									Int32.TryParse (info [0], out remotemsclientstatus [j]);
								}
							}
						}
					}
				}
			}
		}

		if (waitformultiusersessionconnection && xyz.phase29 == 3) {
			waitformultiusersessionconnection = false;
			xyz.phase29 = 0;
			if (xyz.answer29.Length >= 5 && xyz.answer29.Substring (0, 5) == "*OKI*") {
				string rep = xyz.answer29.Substring (5);
				string[] tabinfo = rep.Split (new char[] { '*' });
				if (tabinfo.Length >= 4) {
					remoteclientslot = tabinfo [0];
					remoteclientslotnum = 0;
					Int32.TryParse (remoteclientslot, out remoteclientslotnum);
					remoteclientserver = tabinfo [1];
					remoteclientwssession = tabinfo [2];
					remoteclientwssessionnum = 0;
					Int32.TryParse (remoteclientwssession, out remoteclientwssessionnum);

					// The fourth field is a hex string, two characters per byte. An odd length
					// would make Substring throw on the last pair.
					loadbuffer = new byte[tabinfo [3].Length / 2];
					for (int i = 0; i < tabinfo [3].Length; i += 2) {
						loadbuffer [i / 2] = Convert.ToByte (tabinfo [3].Substring (i, 2), 16);
					}
					if (bytestoproject (loadbuffer, ref customdevicesids, ref mediasids, true) != 0) {
						loadbuffer = new byte[0];
						showmsg (msgs [MSG_LOADERR], 2);
					} else {
						// The project is only marked for deferred load. Guest state 2 waits for
						// pleaseloaddefered to return to 0 before opening the slot session.
						pleaseloaddefered = 1;
					}
					multiuserclientconnected = 1;
					lasttimeremoteclient = Environment.TickCount;
					webiconclient.SetActive (true);
					playeronlyloadbutton.SetActive (false);
				} else {
					webiconclient.SetActive (false);
					EasyMessageBox.Show (language.gettranslation ("Impossible de rejoindre la session multi utilisateurs:")+" "+rep,null,null,null,false,null,"OK",null);
					showmsg (msgs [MSG_LOADERR], 2);
				}
			} else {
				webiconclient.SetActive (false);
				string msg;
				if(xyz.answer29.Length >= 5 && xyz.answer29.Substring (0, 5) == "*NO4*"){
					msg=language.gettranslation ("le nombre maximum d'utilisateurs est déjà atteint");
				}else{
					msg=xyz.answer29;
				}
				EasyMessageBox.Show (language.gettranslation ("Impossible de rejoindre la session multi utilisateurs:")+" "+msg,null,null,null,false,null,"OK",null);
				showmsg (msgs [MSG_LOADERR], 2);
			}
		}
		
		if(isremotesession > 0){
			switch(isremotesession){
			case 1:
				if (Physics.autoSimulation && xyz.phase28 == 3) {
					xyz.phase28 = 0;

					if (xyz.answer28.Length > 5 && xyz.answer28.Substring (0, 5) == "*OKI*") {
						Remote = new remote ();
						Remote.connect (remoteserver);
						isremotesession = 2;
					} else {
						webiconclient.SetActive (false);
						EasyMessageBox.Show(language.gettranslation("Echec de l'initialisation de la session multi utilisateurs"),null,null,null,false,null,"OK",null);
						isremotesession = 0;
					}
				}
				break;
			case 2:
				if(!Remote.connecting){
					if(!Remote.connected){
						EasyMessageBox.Show (language.gettranslation ("Echec de l'initialisation de la session multi utilisateurs: pas de réponse du serveur"),null,null,null,false,null,"OK",null);
						isremotesession = 0;
					}else{
						Remote.opensession (gnremote);
						isremotesession = 4;
					}
				}
				break;
			case 4:
				if(!Remote.sessionopening){
					if(Remote.sessionopened){
						isremotesession = 5;
					}else{
						EasyMessageBox.Show(language.gettranslation("Echec de l'initialisation de la session multi utilisateurs: plus de slot disponible sur le serveur"),null,null,null,false,null,"OK",null);
						isremotesession = 0;
					}
				}
				break;
			case 5:
				{
					lasttimeremotemaster=Environment.TickCount;
					isremotesession = 6;
					remotesessionid = -1;
					// The session id is the text after "*OKI*" in the phase28 answer. It becomes 0
					// if that text does not parse.
					Int32.TryParse (xyz.answer28.Substring (5), out remotesessionid);

					webicon.SetActive (true);

					this.xyz.updatemasterremotesession (remotesessionid.ToString (), "1", Remote.wssessionid.ToString());




					string publiccode = "";
					this.xyz.CryptString ("=" + remotesessionid.ToString (), ref publiccode, 0);	
					multiusercodeinputtext.text=publiccode;

					EasyMessageBox.Show(language.gettranslation("Code de session en multi utilisateurs :")+" "+publiccode,null,null,null,false,null,language.gettranslation("Envoyer par email"),sendsession,null,language.gettranslation("Continuer"),delegate{});
				}
				break;
			case 6:
				{
					try{
						if(!Remote.connected){
							isremotesession=0;
							webicon.SetActive(false);
							EasyMessageBox.Show (language.gettranslation ("La connexion avec le serveur multi utilisateurs a été interrompue"),null,null,null,false,null,"OK",null);
							break;
						}
					}catch{
						isremotesession=0;
						webicon.SetActive(false);
						EasyMessageBox.Show (language.gettranslation ("La connexion avec le serveur multi utilisateurs a été interrompue"),null,null,null,false,null,"OK",null);
						break;
					}


					// Phase 4 of request 32 delivers a guest program fetched for slot curslot32.
					// Request 32 is only issued when it is idle (phase32 == 0), so one fetch runs
					// at a time.
					if(xyz.phase32==4){
						xyz.phase32=0;
						if(xyz.data32!=null)
							bytestosolutionmultiuser (xyz.data32, ""+(curslot32+1));
					}


					if (xyz.phase30 == 3) {
						xyz.phase30 = 0;
						if (xyz.answer30.Length < 5 || xyz.answer30.Substring (0, 5) != "*OKI*") {
							Debug.Log ("remote master update failed");
						} else {
							string[] records = xyz.answer30.Substring (5).Split (new char[] { '$' });
							int nrecords = Math.Min (remotems.Length, records.Length - 1);
							for (int i = 0; i < nrecords; i++) {
								string[] info = records [i].Split (new char[] { '*' });
								if (info.Length > 2) {
									for (int j = 0; j < remotems.Length; j++) {
										// Host answer records are "status*progcounter*name". A
										// status change to 0 reloads the initial program, 4 stops
										// the program, and 1 or 3 reset and restore the device.
										if (remotemsclients [j] == i) {
											remotemsdisplayname [j] = info [2];
											int messagestatus=0;
											Int32.TryParse (info [0], out messagestatus);
											if (messagestatus != remotemsstatus [j]) {
												if (messagestatus == 0) {
													List<GameObject> mylist = new List<GameObject>();
													mylist.Add (remotems [j].gameObject);
													bytestoprogram (remotemsinitialprog [j], mylist);
												}
												switch (messagestatus) {
												case 4:
													stopanyprogram (remotems [j].gameObject);
													break;
												case 1:
												case 3:
													remotems [j].reset ();
													restoreoneobject (remotems [j].gameObject);
													break;
												}
												remotemsstatus [j] = messagestatus;
											}
										}
									}
									int msclientprogchanged = -1;
									Int32.TryParse (info [1], out msclientprogchanged);
									// A guest program is fetched only when its change counter goes
									// up, so each edit triggers a single download.
									if (msclientprogchanged > remotemsprogchanged [i] && xyz.phase32==0) {
										curslot32 = i;
										remotemsprogchanged [i] = msclientprogchanged;
										this.xyz.mirandamastergetclientprog (remotesessionid.ToString (), "" + (i + 1));
									}
								}
							}
						}
					}					

					if(Environment.TickCount-lasttimeremotemaster>1000){
						lasttimeremotemaster=Environment.TickCount;
						this.xyz.updatemasterremotesession (remotesessionid.ToString (), "1", Remote.wssessionid.ToString());
					}

					// When the simulation stops, the host reports status 2 and closes the session.
					// State 7 then tears down the connection.
					if (!Physics.autoSimulation) {
						this.xyz.updatemasterremotesession (remotesessionid.ToString (), "2", Remote.wssessionid.ToString());
						multiuserclientsessionid=null;

						Remote.closesession ();
						isremotesession = 7;
					} else {
						if (!remotenotfirst) {
							remotenotfirst = true;
							remoteoffsettick = Environment.TickCount;
							remotelasttick = Environment.TickCount;
						}

						// Host frames go out at most every remoterefreshdelay ms. The tick field is
						// measured from the first run step, and guests replay against it.
						if (Environment.TickCount - remotelasttick > remoterefreshdelay) {
							remotelasttick  = Environment.TickCount;

							int frametoemitsize = 0;
							int[] msdatalen = new int[remotems.Length];
							for (int i = 0; i < remotems.Length; i++) {
								msdatalen [i] = remotems [i]._getnetworkpacketlen (true);
								frametoemitsize += msdatalen [i];
								// Reserves 8 header bytes per device once the running total is
								// nonzero. A device reporting 0 after an earlier nonzero one still
								// reserves 8 bytes, so the buffer can be larger than what is
								// written. The j > 8 check sends only frames that hold at least
								// one record.
								if (frametoemitsize > 0)
									frametoemitsize += 4+4;
							}

							byte[] framepacket = new byte[frametoemitsize + 8];
							int diftick=Environment.TickCount-remoteoffsettick;
							Array.Copy (BitConverter.GetBytes (remote.SENDSTOLOG), 0, framepacket, 0, 4);
							Array.Copy (BitConverter.GetBytes (diftick), 0, framepacket, 4, 4); // Tick
							int j = 8;
							for (int i = 0; i < remotems.Length; i++) {
								if (msdatalen [i] > 0) {
									byte[] thismsdata = remotems [i]._getnetworkpacket ();
									if (thismsdata != null && thismsdata.Length > 0) {
										Array.Copy (BitConverter.GetBytes (i), 0, framepacket, j, 4); // MSId
											j += 4;
											Array.Copy (BitConverter.GetBytes (thismsdata.Length), 0, framepacket, j, 4); // data length
											j += 4;
											Array.Copy (thismsdata, 0, framepacket, j, thismsdata.Length); // Data
											j += thismsdata.Length;
									}
								}
							}
							if (j > 8) {
								try {
									Remote.sendtrame (framepacket);
								} catch {
									isremotesession = 7;
								}
							}
						}
					}
				}
				break;
			case 7:
				{
					try{
						if(!Remote.sessionopened)
							Remote.close();
					}catch{
					}
					isremotesession=0;
					webicon.SetActive(false);
				}
				break;
			}
		}
		
		if (playermode) {
			if (autosplit) {
				if (!UnityEngine.Input.GetMouseButton (0)) {
					if (split.value < setsplitgoal) {
						bool splithasbeenchangedmanuallysave = splithasbeenchangedmanually;
						// Each manual-change flag is saved and restored around the programmatic
						// split moves. This keeps the animation from counting as a user change,
						// assuming the slider's change handler sets that flag. The animation moves
						// 0.05 per step and pauses while the mouse button is down.
						split.value += 0.05f;
						if (split.value >= setsplitgoal) {
							split.value = setsplitgoal;
							autosplit = false;
						}
						splithasbeenchangedmanually = splithasbeenchangedmanuallysave;
					}
					if (split.value > setsplitgoal) {
						bool splithasbeenchangedmanuallysave = splithasbeenchangedmanually;
						split.value -= 0.05f;
						if (split.value <= setsplitgoal) {
							split.value = setsplitgoal;
							autosplit = false;
						}
						splithasbeenchangedmanually = splithasbeenchangedmanuallysave;
					}
				}
			}
		}
		if(Physics.autoSimulation){
			if(nextrefreshinrun<Environment.TickCount){
				nextrefreshinrun=Environment.TickCount+200;
				display.pleaseinvalidate++;
			}
		}
		processmsgdisplay();
		if (showlib) {
			RectTransform rt = library.GetComponent<RectTransform> ();
			// The panel slides up 10 units per step until it is 80 above its height. It hides only
			// after the pointer leaves (endoverlib), starting 2 s after pleasehidelib is set.
			if (poslib < rt.rect.height + 80) {
				poslib += 10;
				rt.position = new Vector3 (rt.position.x, rt.position.y + 10);
			} else if (endoverlib) {
				endoverlib = false;
				pleasehidelib = Environment.TickCount;
				showlib = false;
			}
		} else {
			if (Environment.TickCount - pleasehidelib > 2000) {
				if (poslib > 0) {
					poslib -= 10;
					if (poslib < 0)
						poslib = 0;
					RectTransform rt = library.GetComponent<RectTransform> ();
					rt.position = new Vector3 (rt.position.x, rt.position.y - 10);
				}
			}
		}
	}


	/// <summary>
	/// With no sub-user every scene is allowed. With a visible-scenes list, a scene is allowed when
	/// its name starts with one of the ';'-separated prefixes, ignoring case. Without a list, only
	/// names starting with ':' are allowed. An empty name throws at the Substring(0,1) check.
	/// </summary>
	bool canbeaddedtosceneslist(string o){
		if (mirandamainmenu.subuserid == null || mirandamainmenu.subuserid.Length == 0)
			return true;

		if (mirandamainmenu.subuservisiblescenes != null && mirandamainmenu.subuservisiblescenes.Length > 0) {
			string[] sep = mirandamainmenu.subuservisiblescenes.Split (new char[] { ';' });
			for (int i = 0; i < sep.Length; i++) {
				// An empty entry, such as one from a trailing ';', matches every name.
				if (o.Length >= sep [i].Length && o.Substring (0, sep[i].Length).Equals (sep [i], System.StringComparison.OrdinalIgnoreCase))
					return true;
			}
			return false;
		}
		if (o.Substring(0,1) == ":")
			return true;
		return false;
	}

	// Interaction flags, counters and editor state read or set by other classes
	public static bool pleaseenableinteract;
	public static bool pleasedisableinteract;
	// Scene interaction (a click selects a system) is off between the two requests
	public static bool interactoff;
	public static int scratchcycles;
	public static int pleaserefreshpanelobject;
	public static bool inpythonedit;

	// Binary records: int and Color32 4 bytes, Vector3 12, Quaternion 16
	public static void push( ref byte[] buff, int v )
	{
		pushbytes( ref buff, BitConverter.GetBytes( v ) );
	}

	public static void push( ref byte[] buff, Color32 v )
	{
		pushbytes( ref buff, new byte[] { v.r, v.g, v.b, v.a } );
	}

	public static void push( ref byte[] buff, Vector3 v )
	{
		push( ref buff, new float[] { v.x, v.y, v.z } );
	}

	public static void push( ref byte[] buff, Quaternion v )
	{
		push( ref buff, new float[] { v.x, v.y, v.z, v.w } );
	}

	static void push( ref byte[] buff, float[] f )
	{
		for( int i = 0; i < f.Length; i++ )
		{
			pushbytes( ref buff, BitConverter.GetBytes( f[i] ) );
		}
	}

	/// <summary>
	/// Appends b to buff, which grows (a null buff starts empty).
	/// </summary>
	static void pushbytes( ref byte[] buff, byte[] b )
	{
		int l = buff == null ? 0 : buff.Length;
		Array.Resize( ref buff, l + b.Length );
		Array.Copy( b, 0, buff, l, b.Length );
	}

	/// <summary>
	/// Each pop reads at pos and moves pos past the value; false when buff is too short.
	/// </summary>
	public static bool pop( ref byte[] buff, ref int pos, ref int v )
	{
		if( !canpop( buff, pos, 4 ) )
		{
			return false;
		}
		v = BitConverter.ToInt32( buff, pos );
		pos += 4;
		return true;
	}

	public static bool pop( ref byte[] buff, ref int pos, ref Color32 v )
	{
		if( !canpop( buff, pos, 4 ) )
		{
			return false;
		}
		v = new Color32( buff[pos], buff[pos + 1], buff[pos + 2], buff[pos + 3] );
		pos += 4;
		return true;
	}

	public static bool pop( ref byte[] buff, ref int pos, ref Vector3 v )
	{
		if( !canpop( buff, pos, 12 ) )
		{
			return false;
		}
		v = new Vector3( popf( buff, ref pos ), popf( buff, ref pos ), popf( buff, ref pos ) );
		return true;
	}

	public static bool pop( ref byte[] buff, ref int pos, ref Quaternion v )
	{
		if( !canpop( buff, pos, 16 ) )
		{
			return false;
		}
		v = new Quaternion( popf( buff, ref pos ), popf( buff, ref pos ), popf( buff, ref pos ), popf( buff, ref pos ) );
		return true;
	}

	static bool canpop( byte[] buff, int pos, int n )
	{
		return buff != null && pos >= 0 && pos + n <= buff.Length;
	}

	static float popf( byte[] buff, ref int pos )
	{
		pos += 4;
		return BitConverter.ToSingle( buff, pos - 4 );
	}

	public static void applymatcol( Material m, Color32 col )
	{
		m.SetColor( "_Color", col );
	}

	/// <summary>
	/// The plainest stand-in of the Windows shell call: appends the user's profile folder, whatever
	/// the folder id, and returns 1.
	/// </summary>
	static int SHGetSpecialFolderPath( IntPtr hwndOwner, System.Text.StringBuilder lpszPath, int nFolder, int fCreate )
	{
		lpszPath.Append( Environment.GetFolderPath( Environment.SpecialFolder.UserProfile ) );
		return 1;
	}

	// Back-end client and relay client
	public xyz xyz;
	remote Remote;

	bool notfirst;
	int offsettick;

	// Status messages, by MSG_* index; shown in msgdisplay until msgendtime
	string[] msgs = {
		"Chargement terminé",
		"Enregistrement terminé",
		"Erreur au chargement",
		"Erreur à l'enregistrement",
		"Chargement en cours...",
		"Enregistrement en cours...",
		"Clonage terminé",
		"Suppression en cours...",
		"Suppression terminée",
		"Erreur à la suppression",
		"Envoi vers la carte en cours...",
		"Envoi vers la carte terminé",
		"Erreur à l'envoi vers la carte"
	};
	public Text msgdisplay;
	int msgendtime;

	/// <summary>
	/// Shows msg, and extra on a second line, for time seconds (0 gives 3 s).
	/// </summary>
	public void showmsg( string msg, float time, string extra = null )
	{
		msgdisplay.text = string.IsNullOrEmpty( extra ) ? msg : msg + "\n" + extra;
		msgdisplay.gameObject.SetActive( true );
		msgendtime = Environment.TickCount + (int)( ( time > 0f ? time : 3f ) * 1000f );
	}

	void processmsgdisplay()
	{
		if( msgendtime != 0 && Environment.TickCount - msgendtime >= 0 )
		{
			msgendtime = 0;
			msgdisplay.gameObject.SetActive( false );
		}
	}

	// Multi-user guest side
	int multiuserclientconnected;
	string multiuserclientsessionid;
	bool waitformultiusersessionconnection;
	int lasttimeremoteclient;
	string remoteclientserver;
	string remoteclientslot;
	int remoteclientslotnum;
	string remoteclientwssession;
	int remoteclientwssessionnum;
	msystem[] remoteclientms;
	string[] remoteclientmsdisplayname;
	int[] remotemsclientstatus;
	int[] remotemsclientsclient;
	int remoteclientoffsettick;
	bool remoteclientnotfirst;
	int remoteclientfirsttimestamp;
	int pleaseloaddefered;
	byte[] loadbuffer;
	public GameObject playeronlyloadbutton;
	public GameObject webiconclient;

	/// <summary>
	/// Joins the session whose code was typed in the menu (request 29; the code gives "=id" back).
	/// </summary>
	void Start()
	{
		playermode = mirandamainmenu.mode == 1;
		interactoff = pleasedisableinteract = pleaseenableinteract = false;
		StartCoroutine( loaddefered() );
		if( mirandamainmenu.mode == 1 && !string.IsNullOrEmpty( mirandamainmenu.multiusercode ) )
		{
			string plain = "";
			xyz.CryptString( mirandamainmenu.multiusercode, ref plain, 1 );
			multiuserclientsessionid = plain.StartsWith( "=" ) ? plain.Substring( 1 ) : mirandamainmenu.multiusercode;
			xyz.joinremotesession( multiuserclientsessionid, mirandamainmenu.multiuserdisplayname );
			waitformultiusersessionconnection = true;
		}
	}

	// Loads a joined session's project once it has been checked.
	System.Collections.IEnumerator loaddefered()
	{
		while( true )
		{
			if( pleaseloaddefered == 1 )
			{
				bytestoproject( loadbuffer, ref customdevicesids, ref mediasids, false );
				pleaseloaddefered = 0;
			}
			yield return null;
		}
	}

	/// <summary>
	/// Project bytes (file version 13): the systems of the scene, each as its object name, display
	/// name, pose and msystem record.
	/// </summary>
	byte[] projecttobytes()
	{
		byte[] buff = null;
		msystem[] ms = UnityEngine.Object.FindObjectsOfType<msystem>();
		push( ref buff, fileversion );
		push( ref buff, ms.Length );
		foreach( msystem m in ms )
		{
			push( ref buff, System.Text.Encoding.UTF8.GetBytes( m.gameObject.name ) );
			push( ref buff, System.Text.Encoding.UTF8.GetBytes( m.displayname ) );
			push( ref buff, m.transform.position );
			push( ref buff, m.transform.rotation );
			byte[] r = m.save();
			push( ref buff, r.Length );
			pushbytes( ref buff, r );
		}
		return buff;
	}

	/// <summary>
	/// Checks project bytes; 0 when they are good. Unless only checking (multiuser: the load is
	/// deferred), each record goes to the scene's system of the same name (only to o when given).
	/// </summary>
	int bytestoproject( byte[] buff, ref List<int> customdevicesids, ref List<int> mediasids, bool multiuser, GameObject o = null )
	{
		int pos = 0, v = 0, n = 0;
		if( !pop( ref buff, ref pos, ref v ) || v != fileversion || !pop( ref buff, ref pos, ref n ) )
			return -1;
		for( int i = 0; i < n; i++ )
		{
			string name = "", dn = "";
			Vector3 p = Vector3.zero;
			Quaternion q = Quaternion.identity;
			int l = 0;
			if( !pops( buff, ref pos, ref name ) || !pops( buff, ref pos, ref dn ) || !pop( ref buff, ref pos, ref p ) || !pop( ref buff, ref pos, ref q ) || !pop( ref buff, ref pos, ref l ) || !canpop( buff, pos, l ) )
				return -1;
			foreach( msystem m in multiuser ? new msystem[0] : UnityEngine.Object.FindObjectsOfType<msystem>() )
			{
				if( m.gameObject.name == name && ( o == null || m.gameObject == o ) )
				{
					m.displayname = dn;
					m.transform.position = p;
					m.transform.rotation = q;
					int rp = pos;
					m.load( buff, ref rp );
				}
			}
			pos += l;
		}
		return 0;
	}

	// Multi-user host side
	public static int gnremote;
	int isremotesession;
	int remotesessionid;
	int lasttimeremotemaster;
	msystem[] remotems;
	int[] remotemsclients;
	string[] remotemsdisplayname;
	int[] remotemsstatus;
	byte[][] remotemsinitialprog;
	int[] remotemsprogchanged;
	int curslot32;
	bool remotenotfirst;
	int remoteoffsettick;
	int remotelasttick;
	public GameObject webicon;
	public InputField multiusercodeinputtext;

	// The project as it was when the session was hosted.
	byte[] remoteproject;

	/// <summary>
	/// Hosts a session of the scene's systems: a "(REMOTE:n)" display name reserves a system for guest
	/// slot n. The session is requested now and opens once the simulation runs.
	/// </summary>
	public void hostsession()
	{
		// guests map host index k to their own index Length-1-k
		remotems = UnityEngine.Object.FindObjectsOfType<msystem>();
		Array.Reverse( remotems );
		int n = remotems.Length;
		remotemsclients = new int[n];
		remotemsstatus = new int[n];
		remotemsdisplayname = new string[n];
		remotemsinitialprog = new byte[n][];
		remotemsprogchanged = new int[maxremoteclient];
		gnremote = 0;
		for( int i = 0; i < n; i++ )
		{
			remotems[i].remotenum = remotemsclients[i] = remoteslot( remotems[i].displayname );
			gnremote = Math.Max( gnremote, remotemsclients[i] + 1 );
			interpretor r = remotems[i].GetComponent<interpretor>();
			remotemsinitialprog[i] = r ? programtobytes( r.myiS ) : null;
		}
		remotenotfirst = false;
		remoteproject = projecttobytes();
		xyz.createremotesession( remoteproject, gnremote );
		isremotesession = 1;
	}

	// n-1 for a display name holding "(REMOTE:n" with n in 1..maxremoteclient, else -1
	static int remoteslot( string dn )
	{
		int pos = dn.IndexOf( "(REMOTE:" ), j = pos + 8, n = 0;
		while( pos >= 0 && j < dn.Length && char.IsDigit( dn[j] ) )
			n = n * 10 + dn[j++] - '0';
		return n >= 1 && n <= maxremoteclient ? n - 1 : -1;
	}

	// Loads a program into each target; one that was running restarts with it.
	void bytestoprogram( byte[] prog, List<GameObject> targets )
	{
		foreach( GameObject o in targets )
		{
			interpretor r = o.GetComponent<interpretor>();
			iscratch._iS p = new iscratch._iS();
			int pos = 0;
			if( r && prog != null && bytestoiS( prog, ref pos, ref p ) )
			{
				bool run = r.isrunning();
				r.stop();
				r.myiS = p;
				if( run )
					r.run();
			}
		}
	}

	// A guest's program goes to the systems reserved for its slot (1-based).
	void bytestosolutionmultiuser( byte[] data, string slot )
	{
		List<GameObject> l = new List<GameObject>();
		for( int j = 0; j < remotems.Length; j++ )
		{
			if( ( remotemsclients[j] + 1 ).ToString() == slot )
				l.Add( remotems[j].gameObject );
		}
		bytestoprogram( data, l );
	}

	void stopanyprogram( GameObject o )
	{
		interpretor r = o.GetComponent<interpretor>();
		if( r )
			r.stop();
	}

	// Puts a system back as it was when the session was hosted; a running program starts again.
	void restoreoneobject( GameObject o )
	{
		interpretor r = o.GetComponent<interpretor>();
		bool run = r && r.isrunning();
		bytestoproject( remoteproject, ref customdevicesids, ref mediasids, false, o );
		if( run )
			r.run();
	}

	// The "send by email" button: a mail with the session code.
	public void sendsession()
	{
		Application.OpenURL( "mailto:?subject=" + Uri.EscapeDataString( language.gettranslation( "Code de session en multi utilisateurs :" ) ) + "&body=" + Uri.EscapeDataString( multiusercodeinputtext.text ) );
	}

	// Player-mode split view and library panel
	public bool playermode;
	public Slider split;
	public bool autosplit;
	public float setsplitgoal;
	bool splithasbeenchangedmanually;
	public GameObject library;
	bool showlib;
	bool endoverlib;
	int poslib;
	int pleasehidelib;
	int nextrefreshinrun;

	// The split slider's change handler: a move by the user
	public void onsplitchanged( float v )
	{
		splithasbeenchangedmanually = true;
	}

	// Pointer entering and leaving the library panel
	public void onenterlib()
	{
		showlib = true;
		endoverlib = false;
	}

	public void onexitlib()
	{
		endoverlib = true;
	}

	// Send to a real board, export and import (file browser callbacks)
	string pleasedosendreal;
	int _pleasedosendreal;
	string pleasedosendrealpython;
	int _pleasedosendrealpython;

	// Applies the interaction requests and runs the send countdowns down (the message is drawn first):
	// at 0 the program goes to the stored path
	void Update()
	{
		if( pleasedisableinteract )
			interactoff = true;
		if( pleaseenableinteract )
			interactoff = false;
		pleasedisableinteract = pleaseenableinteract = false;
		if( _pleasedosendreal > 0 && --_pleasedosendreal == 0 )
			StartCoroutine( sendreal( pleasedosendreal, false ) );
		if( _pleasedosendrealpython > 0 && --_pleasedosendrealpython == 0 )
			StartCoroutine( sendreal( pleasedosendrealpython, true ) );
	}

	/// <summary>
	/// Loads the templates, then writes the selected system's program: .hex or .py for a micro:bit
	/// (from the Scratch program, or the Python editor's text when python), .c for Arduino.
	/// </summary>
	System.Collections.IEnumerator sendreal( string path, bool python )
	{
		interpretor.load1end = interpretor.load2end = 0;
		StartCoroutine( interpretor.pleaseload1() );
		StartCoroutine( interpretor.pleaseload2() );
		while( interpretor.load1end == 0 || interpretor.load2end == 0 )
			yield return null;
		try
		{
			interpretor r = selectedObjects[0].GetComponent<interpretor>();
			midevice md = selectedObjects[0].GetComponent<midevice>();
			string s;
			// To C: mode 1 from the Python editor, else 0 (mBot, with its LED set-up) or 2 (an Arduino board)
			if( path.EndsWith( ".c" ) )
				s = r.exportarduino( inpythonedit ? 1 : md && md.catname == "Arduino" ? 2 : 0 );
			else
				s = r.exportmicrobit( ( python ? 2 : 0 ) + ( path.EndsWith( ".py" ) ? 1 : 0 ) );
			if( s == null || s.Contains( "!Code too long" ) )
				throw new Exception( s == null ? "Python syntax error" : "!Code too long" );
			// the path may be built with Windows separators
			path = path.Replace( '\\', System.IO.Path.DirectorySeparatorChar );
			System.IO.Directory.CreateDirectory( System.IO.Path.GetDirectoryName( path ) );
			System.IO.File.WriteAllText( path, s );
			showmsg( msgs[MSG_REALUPLOADOK], 2f );
		}
		catch( Exception e )
		{
			showmsg( msgs[MSG_REALUPLOADERR], 2f, e.Message );
		}
		iseditor.disable = false;
	}

	public void cancelsendtoreal()
	{
		iseditor.disable = false;
	}

	public void cancelsendtorealpython()
	{
		iseditor.disable = false;
	}

	public void doexport( string path, bool exist, bool delete, bool ro, int id )
	{
		iseditor.disable = false;
		interpretor r = selectedinterpretor();
		if( r == null )
		{
			return;
		}
		if( path.EndsWith( ".json", StringComparison.OrdinalIgnoreCase ) )
		{
			System.IO.File.WriteAllText( path, r.exportmblock5() );
		}
		else
		{
			System.IO.File.WriteAllBytes( path, programtobytes( r.myiS ) );
		}
	}

	public void cancelexport()
	{
		iseditor.disable = false;
	}

	// A file that is not a program leaves the selected system's program as it was.
	public void doimport( string path, bool exist, bool delete, bool ro, int id )
	{
		iseditor.disable = false;
		interpretor r = selectedinterpretor();
		iscratch._iS p = new iscratch._iS();
		int pos = 0;
		if( r == null || !exist || !bytestoiS( System.IO.File.ReadAllBytes( path ), ref pos, ref p ) )
		{
			return;
		}
		if( r.isrunning() )
		{
			r.stop();
		}
		r.myiS = p;
		scenechanged = true;
	}

	public void cancelimport()
	{
		iseditor.disable = false;
	}

	static interpretor selectedinterpretor()
	{
		return selectedObjects.Count == 1 ? selectedObjects[0].GetComponent<interpretor>() : null;
	}

	/// <summary>
	/// A program's bytes (program file version 1): the version, the blocks (id, type, name, values
	/// with their slot blocks, before, after, after2, after3, x, y) and the variables (name, isnum,
	/// value, svalue). A string is its UTF-8 bytes pushed as a byte array.
	/// </summary>
	public static byte[] programtobytes( iscratch._iS p )
	{
		byte[] b = new byte[0];
		push( ref b, progfileversion );
		push( ref b, p._iSis == null ? 0 : p._iSis.Count );
		for( int i = 0; p._iSis != null && i < p._iSis.Count; i++ )
		{
			iscratch._iSi s = p._iSis[i];
			push( ref b, (int)s.id );
			push( ref b, s.type );
			push( ref b, System.Text.Encoding.UTF8.GetBytes( s.name ) );
			push( ref b, s.values.Count );
			for( int j = 0; j < s.values.Count; j++ )
			{
				push( ref b, System.Text.Encoding.UTF8.GetBytes( s.values[j] ) );
				push( ref b, s.valuesblock[j] );
			}
			foreach( int v in new int[] { s.before, s.after, s.after2, s.after3, s.x, s.y } )
			{
				push( ref b, v );
			}
		}
		push( ref b, p._iVis == null ? 0 : p._iVis.Count );
		for( int i = 0; p._iVis != null && i < p._iVis.Count; i++ )
		{
			push( ref b, System.Text.Encoding.UTF8.GetBytes( p._iVis[i].name ) );
			push( ref b, p._iVis[i].isnum );
			pushbytes( ref b, BitConverter.GetBytes( p._iVis[i].value ) );
			push( ref b, System.Text.Encoding.UTF8.GetBytes( p._iVis[i].svalue ?? "" ) );
		}
		return b;
	}

	/// <summary>
	/// Reads a program written by programtobytes at pos into p, as a new program that is not
	/// running; false (and p unchanged) when the bytes are not one.
	/// </summary>
	public static bool bytestoiS( byte[] b, ref int pos, ref iscratch._iS p )
	{
		iscratch._iS r = new iscratch._iS();
		r._iSis = new List<iscratch._iSi>();
		r._iVis = new List<iscratch._iVi>();
		int v = 0, n = 0;
		if( !pop( ref b, ref pos, ref v ) || v != progfileversion || !pop( ref b, ref pos, ref n ) )
		{
			return false;
		}
		for( int i = 0; i < n; i++ )
		{
			iscratch._iSi s = new iscratch._iSi();
			s.values = new List<string>();
			s.valuesblock = new List<int>();
			s.varindex = new List<int>();
			s.isnum = new List<int>();
			s.pcvalues = new List<double>();
			s.pccvalues = new List<int>();
			s.lastdebuginfos = "";
			int id = 0, nv = 0, vb = 0;
			string t = null;
			if( !pop( ref b, ref pos, ref id ) || !pop( ref b, ref pos, ref s.type ) || !pops( b, ref pos, ref s.name ) || !pop( ref b, ref pos, ref nv ) )
			{
				return false;
			}
			s.id = (uint)id;
			for( int j = 0; j < nv; j++ )
			{
				if( !pops( b, ref pos, ref t ) || !pop( ref b, ref pos, ref vb ) )
				{
					return false;
				}
				s.values.Add( t );
				s.valuesblock.Add( vb );
			}
			if( !pop( ref b, ref pos, ref s.before ) || !pop( ref b, ref pos, ref s.after ) || !pop( ref b, ref pos, ref s.after2 )
				|| !pop( ref b, ref pos, ref s.after3 ) || !pop( ref b, ref pos, ref s.x ) || !pop( ref b, ref pos, ref s.y ) )
			{
				return false;
			}
			s.next = -1;
			r._iSis.Add( s );
		}
		if( !pop( ref b, ref pos, ref n ) )
		{
			return false;
		}
		for( int i = 0; i < n; i++ )
		{
			iscratch._iVi x = new iscratch._iVi();
			if( !pops( b, ref pos, ref x.name ) || !pop( ref b, ref pos, ref x.isnum ) || !canpop( b, pos, 8 ) )
			{
				return false;
			}
			x.value = BitConverter.ToDouble( b, pos );
			pos += 8;
			if( !pops( b, ref pos, ref x.svalue ) )
			{
				return false;
			}
			r._iVis.Add( x );
		}
		p = r;
		return true;
	}

	static bool pops( byte[] b, ref int pos, ref string s )
	{
		byte[] t = null;
		if( !pop( ref b, ref pos, ref t ) )
		{
			return false;
		}
		s = System.Text.Encoding.UTF8.GetString( t );
		return true;
	}

	// A byte array: its length, then its bytes
	public static void push( ref byte[] buff, byte[] b )
	{
		push( ref buff, b.Length );
		pushbytes( ref buff, b );
	}

	public static bool pop( ref byte[] buff, ref int pos, ref byte[] b )
	{
		int n = 0, p = pos;
		if( !pop( ref buff, ref p, ref n ) || n < 0 || !canpop( buff, p, n ) )
		{
			return false;
		}
		b = new byte[n];
		Array.Copy( buff, p, b, 0, n );
		pos = p + n;
		return true;
	}
}
