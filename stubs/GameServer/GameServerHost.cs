// Stand-in for the game's PHP server behind "player.php": a plain HTTP listener on 127.0.0.1 that reads the
// form ClNetwork posts ("param" holding the request as JSON, "timestamp" taken from the MD5 of that JSON, the
// PHPSESSID cookie), keeps players, nicknames, ranks, friends, invitations, gifts and buffs in memory (per
// instance) and answers with the JSON list of messages ClNetwork.ProcessWebMessage reads.
// Purchase validation always answers not valid.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace GameServer
{
	/// <summary>
	/// Start probes the loopback interface for a free port, retries the listener up to six times if
	/// that port is taken by then, and leaves Serve accepting requests on a background task, so
	/// each request is handled on its own task until Dispose stops the listener. Handle accepts
	/// only POSTs whose path ends in /player.php and whose timestamp field equals the MD5-derived
	/// value of param, with param parsing as a JSON object. It then takes the single _gate lock,
	/// the same one AddGift and SetNotice take, so all reads and writes of the shared ServerState
	/// are serialized. Inside the lock, the cookie's session is found or created (a new one is sent
	/// back in Set-Cookie) and Dispatch routes by "req", refusing requests that need a login when
	/// the session has no player. Whenever a handler returns null, the reply is 400 Bad Request
	/// rather than a message list.
	/// </summary>
	public sealed class GameServerHost : IDisposable
	{
		// Rank types as UIPageRanking.RankingType numbers them (Total = 1 ... TreasureHunter = 6).
		const int RankTypeFirst = 1, RankTypeChallenger = 3, RankTypeLast = 6;
		const string NoFacebookId = "0";

		readonly HttpListener _listener;
		readonly object _gate = new object();
		readonly ServerState _state = new ServerState();

		public string Prefix { get; }

		GameServerHost(HttpListener listener, string prefix)
		{
			_listener = listener;
			Prefix = prefix;
		}

		/// <summary>Starts listening on 127.0.0.1 on a free port.</summary>
		public static GameServerHost Start()
		{
			for (int attempt = 0; ; attempt++)
			{
				string prefix = "http://127.0.0.1:" + FreePort() + "/";
				HttpListener listener = new HttpListener();
				listener.Prefixes.Add(prefix);
				try
				{
					listener.Start();
				}
				catch (HttpListenerException)
				{
					listener.Close();
					if (attempt >= 5)
					{
						throw;
					}
					continue;
				}
				GameServerHost host = new GameServerHost(listener, prefix);
				Task.Run(host.Serve);
				return host;
			}
		}

		static int FreePort()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		public void Dispose()
		{
			try { _listener.Stop(); } catch (ObjectDisposedException) { }
			_listener.Close();
		}

		// === Operator side (what the PHP server's admin pages did) ==================================

		/// <summary>Puts a gift in the named player's mailbox; returns its id (0 when no such player).</summary>
		public int AddGift(string nickname, bool isGold, bool isCash, int itemCode, string storage, int amount)
		{
			lock (_gate)
			{
				Player to = _state.FindByNickname(nickname);
				if (to == null)
				{
					return 0;
				}
				Gift gift = new Gift { Id = _state.Gifts.Count + 1, To = to, IsGold = isGold, IsCash = isCash, ItemCode = itemCode, Storage = storage, Amount = amount };
				_state.Gifts.Add(gift);
				return gift.Id;
			}
		}

		/// <summary>Sets the notice shown for a market ("" for every market without its own).</summary>
		public void SetNotice(string market, string textHtml)
		{
			lock (_gate) { _state.Notices[market ?? string.Empty] = textHtml ?? string.Empty; }
		}

		// === HTTP ==================================================================================

		async Task Serve()
		{
			while (_listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = await _listener.GetContextAsync();
				}
				catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
				{
					return;
				}
				_ = Task.Run(() => Handle(context));
			}
		}

		/// <summary>Where the server tells what it answered (the start points it at the console); null for none.</summary>
		public Action<string> Log;

		void Handle(HttpListenerContext context)
		{
			HttpListenerResponse response = context.Response;
			try
			{
				HttpListenerRequest request = context.Request;
				string reply = null;
				int status = 400;
				if (request.HttpMethod != "POST" || !request.Url.AbsolutePath.EndsWith("/player.php", StringComparison.Ordinal))
				{
					status = 404;
				}
				else
				{
					byte[] body;
					using (MemoryStream ms = new MemoryStream())
					{
						request.InputStream.CopyTo(ms);
						body = ms.ToArray();
					}
					Dictionary<string, string> form = ReadForm(request.ContentType, body);
					string param, timestamp;
					form.TryGetValue("param", out param);
					form.TryGetValue("timestamp", out timestamp);
					JsonElement root;
					int stamp;
					if (param != null && int.TryParse(timestamp, out stamp) && stamp == Timestamp(param) && TryParseObject(param, out root))
					{
						lock (_gate)
						{
							Session session = _state.SessionOf(CookieSessionId(request.Headers["Cookie"]));
							if (session.IsNew)
							{
								session.IsNew = false;
								response.AppendHeader("Set-Cookie", "PHPSESSID=" + session.Id + "; path=/");
							}
							List<Dictionary<string, object>> messages = Dispatch(root, session);
							if (messages != null)
							{
								reply = JsonSerializer.Serialize(messages);
								status = 200;
							}
							if (Log != null)
								Log("GameServer: " + param + " -> " + (reply ?? "400 Bad Request"));
						}
					}
				}
				byte[] bytes = Encoding.UTF8.GetBytes(reply ?? (status == 404 ? "Not Found" : "Bad Request"));
				response.StatusCode = status;
				response.ContentType = "text/html; charset=UTF-8";
				response.ContentLength64 = bytes.Length;
				response.OutputStream.Write(bytes, 0, bytes.Length);
			}
			catch (Exception)
			{
				try { response.StatusCode = 500; } catch (Exception) { }
			}
			finally
			{
				try { response.Close(); } catch (Exception) { }
			}
		}

		/// <summary>The client's check value: bytes 3, 9 and 11 of the MD5 of the UTF-8 JSON text.</summary>
		static int Timestamp(string paramText)
		{
			byte[] md5 = MD5.HashData(Encoding.UTF8.GetBytes(paramText));
			return (md5[3] << 16) + (md5[9] << 8) + md5[11];
		}

		static bool TryParseObject(string text, out JsonElement root)
		{
			root = default;
			try
			{
				using (JsonDocument doc = JsonDocument.Parse(text))
				{
					root = doc.RootElement.Clone();
				}
				return root.ValueKind == JsonValueKind.Object;
			}
			catch (JsonException)
			{
				return false;
			}
		}

		static Dictionary<string, string> ReadForm(string contentType, byte[] body)
		{
			Dictionary<string, string> form = new Dictionary<string, string>();
			string boundary = null;
			if (contentType != null && contentType.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase))
			{
				int at = contentType.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
				boundary = at < 0 ? null : contentType.Substring(at + 9).Trim('"', ' ');
			}
			string text = Encoding.UTF8.GetString(body);
			if (boundary == null)
			{
				foreach (string pair in text.Split('&', StringSplitOptions.RemoveEmptyEntries))
				{
					int eq = pair.IndexOf('=');
					string key = WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
					form[key] = eq < 0 ? string.Empty : WebUtility.UrlDecode(pair.Substring(eq + 1));
				}
				return form;
			}
			foreach (string part in text.Split("--" + boundary))
			{
				int headEnd = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
				int nameAt = part.IndexOf("name=", StringComparison.Ordinal);
				if (headEnd < 0 || nameAt < 0 || nameAt > headEnd)
				{
					continue;
				}
				string name = part.Substring(nameAt + 5, headEnd - nameAt - 5).Split(';', '\r')[0].Trim().Trim('"');
				string value = part.Substring(headEnd + 4);
				form[name] = value.EndsWith("\r\n", StringComparison.Ordinal) ? value.Substring(0, value.Length - 2) : value;
			}
			return form;
		}

		static string CookieSessionId(string cookieHeader)
		{
			if (cookieHeader == null)
			{
				return null;
			}
			foreach (string field in cookieHeader.Split(';'))
			{
				string f = field.Trim();
				if (f.StartsWith("PHPSESSID=", StringComparison.Ordinal))
				{
					return f.Substring(10);
				}
			}
			return null;
		}

		// === Requests ==============================================================================

		static Dictionary<string, object> Msg(string msg, params object[] keysAndValues)
		{
			Dictionary<string, object> dict = new Dictionary<string, object> { { "msg", msg } };
			for (int i = 0; i + 1 < keysAndValues.Length; i += 2)
			{
				dict.Add((string)keysAndValues[i], keysAndValues[i + 1]);
			}
			return dict;
		}

		static List<Dictionary<string, object>> One(string msg, params object[] keysAndValues)
		{
			return new List<Dictionary<string, object>> { Msg(msg, keysAndValues) };
		}

		static string Str(JsonElement root, string key)
		{
			JsonElement v;
			if (!root.TryGetProperty(key, out v))
			{
				return null;
			}
			return v.ValueKind == JsonValueKind.String ? v.GetString() : v.ValueKind == JsonValueKind.Number ? v.GetRawText() : null;
		}

		static int Int(JsonElement root, string key)
		{
			int value;
			return int.TryParse(Str(root, key), out value) ? value : 0;
		}

		/// <summary>Undoes ClNetwork.convertToBase64ForWeb: texts over 5 characters carry a 2-character prefix.</summary>
		static string FromBase64ForWeb(string text)
		{
			if (string.IsNullOrEmpty(text))
			{
				return string.Empty;
			}
			try
			{
				if (text.Length % 4 == 2)
				{
					string plain = Encoding.ASCII.GetString(Convert.FromBase64String(text.Substring(2)));
					return (plain.Length > 5 && text[0] == text[4] && text[1] == plain[4]) ? plain : null;
				}
				return Encoding.ASCII.GetString(Convert.FromBase64String(text));
			}
			catch (FormatException)
			{
				return null;
			}
		}

		List<Dictionary<string, object>> Dispatch(JsonElement root, Session session)
		{
			string req = Str(root, "req");
			Player me = session.Player;
			switch (req)
			{
				case "login":
					return Login(root, session);
				case "player_create":
					return PlayerCreate(root, session);
				case "nickname_check":
					{
						string nickname = Str(root, "nickname");
						bool taken = string.IsNullOrEmpty(nickname) || _state.FindByNickname(nickname) != null;
						return One("notify", "nickname_result", taken ? "check_already_exist" : "check_not_exist");
					}
				case "notice":
					{
						string text;
						if (!_state.Notices.TryGetValue(Str(root, "market") ?? string.Empty, out text) && !_state.Notices.TryGetValue(string.Empty, out text))
						{
							text = string.Empty;
						}
						return One("notice", "text_html", text);
					}
				case "rank_display":
					return RankDisplay(root, me);
				case "purchase_validation":
					return One("purchase_result", "product_purchased", string.Empty);
				case "nickname_retry":
				case "gift_open":
				case "rank_add":
				case "action":
				case "friend":
					if (me == null)
					{
						return One("notify", "is_login_required", 1);
					}
					break;
				default:
					return null;
			}

			switch (req)
			{
				case "nickname_retry":
					{
						string nickname = Str(root, "nickname");
						Player holder = string.IsNullOrEmpty(nickname) ? null : _state.FindByNickname(nickname);
						if (string.IsNullOrEmpty(nickname) || (holder != null && holder != me))
						{
							return One("notify", "nickname_result", "found_duplicated");
						}
						me.Nickname = nickname;
						return One("notify", "nickname_result", "assign_ok");
					}
				case "gift_open":
					{
						int giftId = Int(root, "gift_id");
						Gift gift = _state.Gifts.FirstOrDefault(g => g.Id == giftId && g.To == me && !g.Opened);
						if (gift == null)
						{
							return new List<Dictionary<string, object>>();
						}
						gift.Opened = true;
						return One("gift_opened", "is_gold", gift.IsGold ? 1 : 0, "is_cash", gift.IsCash ? 1 : 0,
							"item_code", gift.ItemCode, "gift_storage", gift.Storage ?? string.Empty, "gift_amount", gift.Amount);
					}
				case "rank_add":
					{
						int type = Int(root, "rank_type");
						if (type < RankTypeFirst || type > RankTypeLast)
						{
							return null;
						}
						int value = Int(root, "rank_value");
						RankEntry entry;
						bool better = !me.Ranks.TryGetValue(type, out entry)
							|| (type == RankTypeChallenger ? value < entry.Value : value > entry.Value);
						if (better)
						{
							me.Ranks[type] = new RankEntry { Value = value, Extra1 = Str(root, "extra1"), Extra2 = Str(root, "extra2"), Order = ++_state.RankAdds };
						}
						return One("notify", "is_rank_add_ok", 1);
					}
				case "action":
					return new List<Dictionary<string, object>>();
				default:
					return Friend(root, me);
			}
		}

		List<Dictionary<string, object>> Login(JsonElement root, Session session)
		{
			string phone = FromBase64ForWeb(Str(root, "php_session_cache"));
			string uid = Str(root, "client_uid");
			Player me = null;
			if (!string.IsNullOrEmpty(uid))
			{
				me = _state.Players.FirstOrDefault(p => p.Uid == uid);
			}
			if (me == null && !string.IsNullOrEmpty(phone))
			{
				me = _state.Players.FirstOrDefault(p => p.Phone == phone);
			}
			session.Player = me;
			if (me == null)
			{
				return One("notify", "is_player_not_found", 1);
			}
			if (!string.IsNullOrEmpty(uid))
			{
				me.Uid = uid;
			}

			List<Dictionary<string, object>> messages = new List<Dictionary<string, object>>();
			if (me.Nickname == null)
			{
				// Its nickname was taken when it was created: the client must pick another (nickname_retry).
				messages.Add(Msg("notify", "nickname_result", "found_duplicated"));
			}
			messages.Add(Msg("notify", "is_login_ok", 1));
			foreach (Gift gift in _state.Gifts.Where(g => g.To == me && !g.Opened))
			{
				messages.Add(Msg("gift_exist", "gift_id", gift.Id));
			}
			return messages;
		}

		List<Dictionary<string, object>> PlayerCreate(JsonElement root, Session session)
		{
			string uid = Str(root, "client_uid");
			string phone = FromBase64ForWeb(Str(root, "php_session_cache"));
			string email = FromBase64ForWeb(Str(root, "php_session_recovery"));
			if (string.IsNullOrEmpty(uid) || phone == null || email == null)
			{
				return null;
			}
			Player me = _state.Players.FirstOrDefault(p => p.Uid == uid);
			if (me == null)
			{
				me = new Player { Uid = uid };
				_state.Players.Add(me);
			}
			me.Phone = phone;
			string nickname = Str(root, "nickname");
			Player holder = string.IsNullOrEmpty(nickname) ? null : _state.FindByNickname(nickname);
			me.Nickname = (string.IsNullOrEmpty(nickname) || (holder != null && holder != me)) ? null : nickname;
			session.Player = me;
			return One("notify", "is_player_create_ok", 1);
		}

		List<Dictionary<string, object>> RankDisplay(JsonElement root, Player me)
		{
			int type = Int(root, "rank_type");
			if (type < RankTypeFirst || type > RankTypeLast)
			{
				return null;
			}
			bool challenger = type == RankTypeChallenger;
			List<Player> ranked = _state.Players.Where(p => p.Nickname != null && p.Ranks.ContainsKey(type)).ToList();
			ranked.Sort((a, b) =>
			{
				int c = challenger ? a.Ranks[type].Value.CompareTo(b.Ranks[type].Value) : b.Ranks[type].Value.CompareTo(a.Ranks[type].Value);
				return c != 0 ? c : a.Ranks[type].Order.CompareTo(b.Ranks[type].Order);
			});
			int start = Math.Max(1, Int(root, "range_start"));
			int count = Math.Max(0, Int(root, "bundle_count"));

			List<object> list = new List<object>();
			Func<Player, int, Dictionary<string, object>> row = (p, isMe) =>
			{
				RankEntry e = p.Ranks[type];
				Dictionary<string, object> r = new Dictionary<string, object> { { "num", ranked.IndexOf(p) + 1 }, { "nickname", p.Nickname }, { "rank_value", e.Value } };
				if (challenger)
				{
					r.Add("extra1", e.Extra1 ?? string.Empty);
					r.Add("extra2", e.Extra2 ?? string.Empty);
				}
				r.Add("is_my_info", isMe);
				return r;
			};
			for (int i = start - 1; i < ranked.Count && i < start - 1 + count; i++)
			{
				list.Add(row(ranked[i], 0));
			}
			if (Int(root, "include_me") == 1 && me != null && ranked.Contains(me))
			{
				list.Add(row(me, 1));
			}
			return One("rank_display", "rank_type_requested", type, "rank_list", list, "has_more_list", (start - 1 + count < ranked.Count) ? 1 : 0);
		}

		// === Friends ===============================================================================

		static string FacebookIdOf(Player p)
		{
			return string.IsNullOrEmpty(p.FacebookId) ? NoFacebookId : p.FacebookId;
		}

		List<Dictionary<string, object>> Friend(JsonElement root, Player me)
		{
			switch (Str(root, "action_type"))
			{
				case "add_fbid_account":
					{
						string fbId = Str(root, "facebookID");
						bool updated = !string.IsNullOrEmpty(fbId) && fbId != NoFacebookId && fbId != me.FacebookId;
						if (updated)
						{
							foreach (Player other in _state.Players.Where(p => p.FacebookId == fbId))
							{
								other.FacebookId = null;
							}
							me.FacebookId = fbId;
						}
						return One("recfriendfbidaccount", "is_fbid_updated", updated ? 1 : 0);
					}
				case "get_nickfromfbid":
					{
						string fbId = Str(root, "facebookID") ?? string.Empty;
						Player found = _state.Players.FirstOrDefault(p => p.FacebookId == fbId && p.Nickname != null);
						return One("recfriendnickname", "nickname", found == null ? string.Empty : found.Nickname, "fbID", fbId);
					}
				case "send_friendinvite":
					{
						Player to = _state.FindByNickname(Str(root, "nickname"));
						int isSent = 0;
						if (to != null && to != me)
						{
							bool pending = _state.Invites.Any(v => (v.From == me && v.To == to) || (v.From == to && v.To == me));
							isSent = (pending || me.Friends.Contains(to)) ? 2 : 1;
							if (isSent == 1)
							{
								_state.Invites.Add(new Invite { Id = ++_state.InvitesMade, From = me, To = to });
							}
						}
						return One("recfriendinviteresult", "is_sent", isSent);
					}
				case "get_friendinvites":
					{
						List<object> list = new List<object>();
						foreach (Invite v in _state.Invites.Where(v => v.To == me))
						{
							list.Add(new Dictionary<string, object> { { "friend_pending_id", v.Id }, { "src_facebook_id", FacebookIdOf(v.From) }, { "src_nickname", v.From.Nickname ?? string.Empty } });
						}
						return One("recfriendinv", "total_invite_count", list.Count, "finv_list", list);
					}
				case "send_friendinvite_ACK":
				case "send_friendinvite_NAK":
					{
						bool accept = Str(root, "action_type").EndsWith("ACK", StringComparison.Ordinal);
						int refId = Int(root, "referencenum");
						Invite invite = _state.Invites.FirstOrDefault(v => v.Id == refId && v.To == me);
						if (invite != null)
						{
							_state.Invites.Remove(invite);
							if (accept && !me.Friends.Contains(invite.From))
							{
								me.Friends.Add(invite.From);
								invite.From.Friends.Add(me);
							}
						}
						return One(accept ? "recfriendinvACKresult" : "recfriendinvNAKresult", "requested_ref_number", invite == null ? 0 : refId);
					}
				case "get_friendlist":
					{
						List<object> list = new List<object>();
						foreach (Player f in me.Friends)
						{
							list.Add(new Dictionary<string, object> { { "friend_facebook_id", FacebookIdOf(f) }, { "friend_nickname", f.Nickname ?? string.Empty } });
						}
						return One("recfriendlist", "friend_list", list);
					}
				case "send_friendgift":
					return One("recfriendgiftresult", "is_sent", SendToFriend(_state.FriendGifts, root, me));
				case "send_friendbuff":
					return One("recfriendbuffresult", "is_sent", SendToFriend(_state.FriendBuffs, root, me));
				case "get_friendgifts":
					return One("recfriendgifts", "friendgift_list", TakeReceived(_state.FriendGifts, me));
				case "get_friendbuffs":
					return One("recfriendbuffs", "friendbuff_list", TakeReceived(_state.FriendBuffs, me));
				default:
					return null;
			}
		}

		/// <summary>1 sent; 2 already sent to this friend today; 0 no such friend.</summary>
		static int SendToFriend(List<FriendSend> sent, JsonElement root, Player me)
		{
			string nickname = Str(root, "nickname");
			Player to = me.Friends.FirstOrDefault(f => f.Nickname != null && f.Nickname == nickname);
			if (to == null)
			{
				return 0;
			}
			DateTime today = DateTime.UtcNow.Date;
			if (sent.Any(s => s.From == me && s.To == to && s.Day == today))
			{
				return 2;
			}
			sent.Add(new FriendSend { From = me, To = to, Desc = Str(root, "desc") ?? string.Empty, Day = today });
			return 1;
		}

		/// <summary>The sends waiting for the player; each is handed over once.</summary>
		static List<object> TakeReceived(List<FriendSend> sent, Player me)
		{
			List<object> list = new List<object>();
			foreach (FriendSend s in sent.Where(s => s.To == me && !s.Delivered))
			{
				s.Delivered = true;
				list.Add(new Dictionary<string, object> { { "friend_facebook_id", FacebookIdOf(s.From) }, { "friend_nickname", s.From.Nickname ?? string.Empty }, { "desc", s.Desc } });
			}
			sent.RemoveAll(s => s.Delivered && s.Day != DateTime.UtcNow.Date);
			return list;
		}

		// === State =================================================================================

		sealed class Player
		{
			public string Uid, Phone, Nickname, FacebookId;
			public Dictionary<int, RankEntry> Ranks = new Dictionary<int, RankEntry>();
			public List<Player> Friends = new List<Player>();
		}

		sealed class RankEntry
		{
			public int Value, Order;
			public string Extra1, Extra2;
		}

		sealed class Gift
		{
			public int Id, ItemCode, Amount;
			public Player To;
			public bool IsGold, IsCash, Opened;
			public string Storage;
		}

		sealed class Invite
		{
			public int Id;
			public Player From, To;
		}

		sealed class FriendSend
		{
			public Player From, To;
			public string Desc;
			public DateTime Day;
			public bool Delivered;
		}

		sealed class Session
		{
			public string Id;
			public bool IsNew;
			public Player Player;
		}

		sealed class ServerState
		{
			public int InvitesMade, RankAdds;
			public List<Player> Players = new List<Player>();
			public List<Gift> Gifts = new List<Gift>();
			public List<Invite> Invites = new List<Invite>();
			public List<FriendSend> FriendGifts = new List<FriendSend>(), FriendBuffs = new List<FriendSend>();
			public Dictionary<string, string> Notices = new Dictionary<string, string>();
			public Dictionary<string, Session> Sessions = new Dictionary<string, Session>();

			public Player FindByNickname(string nickname)
			{
				return string.IsNullOrEmpty(nickname) ? null : Players.FirstOrDefault(p => p.Nickname == nickname);
			}

			public Session SessionOf(string id)
			{
				Session session;
				if (id != null && Sessions.TryGetValue(id, out session))
				{
					return session;
				}
				session = new Session { Id = Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant(), IsNew = true };
				Sessions.Add(session.Id, session);
				return session;
			}
		}
	}
}
