// Stand-in for the game's server: answers each request of the client from the accounts it keeps.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace GameServer
{
	public class Gift
	{
		public long GiftID;
		public int HHCNo;
	}

	public class Account
	{
		public long UserID;
		public string DeviceID = string.Empty;
		public string MemberID = string.Empty;
		public string Password = string.Empty;
		public long Coin;
		public long Credits;
		public long PendingCredits;
		public bool Blocked;
		public int FirstHorse;
		public int LocID;
		public double PayAmount;
		public int PurchasesToReport;
		public DateTime NextAdHorse = DateTime.MinValue;
		public string BuyTrainRndNo = string.Empty;
		public string BuyExtendRndNo = string.Empty;
		public string BuyFireRndNo = string.Empty;
		public long[] Record;
		public List<Gift> Gifts = new List<Gift>();
		public List<string[]> Horses = new List<string[]>();
		public Dictionary<string, int> Prepared = new Dictionary<string, int>();
		public List<string> Results = new List<string>();
	}

	public class Server
	{
		public const long StartCredits = 3000;
		static readonly long[] CreditPacks = { 0, 125, 300, 540, 1000, 5000 };
		static readonly long[] CoinPacks = { 0, 4, 10, 20, 40, 180 };
		static readonly double[] PackPrices = { 0, 3.99, 8.99, 15.99, 27.99, 99.99 };
		const int AdvWaitSeconds = 3600;
		const string UpdateDate = "2026-12-01";

		public string Version;

		readonly string IP;
		public readonly List<int> Ports = new List<int>();
		public readonly List<string> Requests = new List<string>();

		readonly object lLock = new object();
		readonly Dictionary<long, Account> lAccounts = new Dictionary<long, Account>();
		readonly Dictionary<string, int> lKeyCodes = new Dictionary<string, int>();
		readonly HashSet<string> lUsedKeyCodes = new HashSet<string>();
		readonly List<TcpListener> lListeners = new List<TcpListener>();
		readonly Random lRnd = new Random();
		readonly Action<string> lLog;
		long lNextUserID = 1001;
		long lNextGiftID = 1;
		volatile bool lStopped;

		string Sep => "" + PubF.gSep;
		string Ind => "" + PubF.gInd;

		Server(string ip, Action<string> log)
		{
			IP = ip;
			lLog = log;
			Version = "" + PubF.gVersion;
		}

		public static Server Start(string ip)
		{
			return Start(ip, null);
		}

		public static Server Start(string ip, Action<string> log)
		{
			Server server = new Server(ip, log);
			int[] defaults = { LangF.gDefaultLoginPort, LangF.gDefaultBuyHorsePort, LangF.gDefaultPaymentPort,
				LangF.gDefaultRecordPort, LangF.gDefaultOtherPort, LangF.gDefaultRacingPort };
			try
			{
				foreach (int port in defaults)
					for (int i = 0; i < 5; i++)
					{
						TcpListener listener = new TcpListener(IPAddress.Parse(ip), port + i);
						listener.Start();
						server.lListeners.Add(listener);
						server.Ports.Add(port + i);
					}
			}
			catch
			{
				server.Stop();
				throw;
			}
			foreach (TcpListener listener in server.lListeners)
				Task.Run(() => server.AcceptLoop(listener));
			return server;
		}

		public void Stop()
		{
			lStopped = true;
			foreach (TcpListener listener in lListeners)
			{
				try { listener.Stop(); } catch { }
			}
		}

		// ---- state the tests may look at or set up ----

		public Account GetAccount(long userID)
		{
			lock (lLock) return lAccounts.TryGetValue(userID, out Account a) ? a : null;
		}

		/// <summary>An account of someone else (a friend), found by its member ID.</summary>
		public Account AddMember()
		{
			lock (lLock) return NewAccount(string.Empty);
		}

		public void AddGift(long userID, int hhcNo)
		{
			lock (lLock) lAccounts[userID].Gifts.Add(new Gift { GiftID = lNextGiftID++, HHCNo = hhcNo });
		}

		/// <summary>Issues a horse card: a new key code that gives horse hhcNo once.</summary>
		public string IssueKeyCode(int hhcNo)
		{
			lock (lLock)
			{
				string code;
				do code = RandomLetters(4) + lRnd.Next(10000000, 99999999).ToString(); while (lKeyCodes.ContainsKey(code));
				lKeyCodes[code] = hhcNo;
				return code;
			}
		}

		public void SetCoin(long userID, long coin)
		{
			lock (lLock) lAccounts[userID].Coin = coin;
		}

		public void SetBlocked(long userID, bool blocked)
		{
			lock (lLock) lAccounts[userID].Blocked = blocked;
		}

		// ---- the connection ----

		async Task AcceptLoop(TcpListener listener)
		{
			while (!lStopped)
			{
				TcpClient client;
				try { client = await listener.AcceptTcpClientAsync(); }
				catch { return; }
				_ = Task.Run(() => Serve(client));
			}
		}

		void Serve(TcpClient client)
		{
			using (client)
			{
				try
				{
					NetworkStream stream = client.GetStream();
					stream.ReadTimeout = 10000;
					MemoryStream received = new MemoryStream();
					byte[] buffer = new byte[4096];
					string request = null;
					while (request == null)
					{
						int n = stream.Read(buffer, 0, buffer.Length);
						if (n <= 0) return;
						received.Write(buffer, 0, n);
						string text = Encoding.UTF8.GetString(received.ToArray());
						int end = text.IndexOf(Ind, StringComparison.Ordinal);
						if (end >= 0) request = text.Substring(0, end);
					}
					string reply = Answer(request, ((IPEndPoint)client.Client.LocalEndPoint).Port);
					byte[] bytes = Encoding.UTF8.GetBytes(reply + Ind);
					stream.Write(bytes, 0, bytes.Length);
					stream.Flush();
				}
				catch (Exception e)
				{
					lLog?.Invoke("error: " + e.Message);
				}
			}
		}

		/// <summary>
		/// Answers one request (tag, gSep, encoded body) with status, gSep and the reply fields.
		/// </summary>
		string Answer(string request, int port)
		{
			int pos = request.IndexOf(Sep, StringComparison.Ordinal);
			string tag = pos >= 0 ? request.Substring(0, pos) : request;
			string body = pos >= 0 ? PubF.DecodeStr(request.Substring(pos + Sep.Length)) : string.Empty;
			string[] f = body.Split(new[] { Sep }, StringSplitOptions.None);
			Reply reply;
			lock (lLock)
			{
				switch (tag)
				{
					case "U01": reply = Login(f); break;
					case "B01F": reply = BuyHorse(f); break;
					case "B02": reply = HorseFromGift(f); break;
					case "B03": reply = HorseFromKeyCode(f); break;
					case "B04": reply = AdvToHorse(f); break;
					case "P01C": reply = BuyItemPrepare(f); break;
					case "P02F": reply = BuyItemConfirm(f); break;
					case "U02F": reply = RefreshUser(f); break;
					case "U04": reply = GiftList(f); break;
					case "U05": reply = TransferHorse(f); break;
					case "D02": reply = RaceResult(f); break;
					default: reply = Error("1"); break;
				}
			}
			string line = tag + " port " + port + " user " + reply.UserID + " -> \"" + reply.Status + "\" " + reply.Note;
			lock (Requests) Requests.Add(line);
			lLog?.Invoke(line);
			return reply.Status + Sep + string.Join(Sep, reply.Fields);
		}

		class Reply
		{
			public string Status = string.Empty;
			public List<string> Fields = new List<string>();
			public long UserID;
			public string Note = string.Empty;
			public Reply Add(params object[] values)
			{
				foreach (object v in values) Fields.Add(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
				return this;
			}
		}

		Reply Error(string code, long userID = 0, params object[] more)
		{
			Reply r = new Reply { Status = "E", UserID = userID, Note = "error " + code };
			r.Add(code);
			r.Add(more);
			return r;
		}

		Reply VersionReply()
		{
			Reply r = new Reply { Status = "V", Note = "version " + Version };
			r.Add(Text("A new version is ready, please update"), Text(Version));
			return r;
		}

		static string Field(string[] f, int i)
		{
			return i < f.Length ? f[i] : string.Empty;
		}

		static long Num(string[] f, int i)
		{
			long.TryParse(Field(f, i), out long v);
			return v;
		}

		// A free-text field: the client reads it with ArrayStr(..., true), which decodes it.
		static string Text(string s)
		{
			return PubF.EncodeStr(s);
		}

		string Filler()
		{
			return lRnd.Next(100, 999).ToString();
		}

		string RandomLetters(int n)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < n; i++) sb.Append((char)('A' + lRnd.Next(26)));
			return sb.ToString();
		}

		Account NewAccount(string deviceID)
		{
			Account a = new Account();
			a.UserID = lNextUserID++;
			a.DeviceID = deviceID;
			a.MemberID = RandomLetters(5) + "." + a.UserID;
			a.Password = lRnd.Next(100000, 999999).ToString();
			a.Credits = StartCredits;
			lAccounts[a.UserID] = a;
			return a;
		}

		/// <summary>
		/// The account of a request: by the user ID it sends; blocked gives "B", unknown "1".
		/// </summary>
		Reply Find(string[] f, int versionAt, int userAt, out Account a)
		{
			a = null;
			if (Field(f, versionAt) != Version) return VersionReply();
			long id = Num(f, userAt);
			if (!lAccounts.TryGetValue(id, out a)) return Error("1", id);
			if (a.Blocked) return Error("B", id);
			return null;
		}

		int PortFor(int defaultPort, Account a)
		{
			return defaultPort + (int)(a.UserID % 5);
		}

		void AddPorts(Reply r, Account a)
		{
			r.Add(PortFor(LangF.gDefaultLoginPort, a), PortFor(LangF.gDefaultBuyHorsePort, a), PortFor(LangF.gDefaultPaymentPort, a),
				PortFor(LangF.gDefaultRecordPort, a), PortFor(LangF.gDefaultOtherPort, a), PortFor(LangF.gDefaultRacingPort, a));
			r.Add(IP);
		}

		long AdvWait(Account a)
		{
			double s = (a.NextAdHorse - DateTime.Now).TotalSeconds;
			return s > 0 ? (long)Math.Ceiling(s) : 0;
		}

		long Rank(Account a)
		{
			long first = a.Record != null ? a.Record[4] : 0;
			return 1 + lAccounts.Values.Count(o => o.Record != null && o.Record[4] > first);
		}

		long JRank(Account a)
		{
			long first = a.Record != null ? a.Record[12] : 0;
			return 1 + lAccounts.Values.Count(o => o.Record != null && o.Record[12] > first);
		}

		string AdIDs()
		{
			return "banner-unit|full-unit|reward-unit";
		}

		// ---- U01: the login ----
		// request: 0,1 filler, 2 version, 3 lang, 4 device ID, 5 device, 6 device type, 7 filler,
		// 8 user ID, 9 location, 10 filler, 11 check key, 12 time, 13 filler

		Reply Login(string[] f)
		{
			if (Field(f, 2) != Version) return VersionReply();
			string device = Field(f, 4);
			long id = Num(f, 8);
			Account a;
			string status;
			if (id > 0 && lAccounts.TryGetValue(id, out a)) status = string.Empty;
			else if (id > 0)
			{
				// a user ID given out before this stand-in was started: kept as a known account
				a = new Account { UserID = id, DeviceID = device, MemberID = RandomLetters(5) + "." + id,
					Password = lRnd.Next(100000, 999999).ToString(), Credits = StartCredits };
				lAccounts[id] = a;
				if (lNextUserID <= id) lNextUserID = id + 1;
				status = string.Empty;
			}
			else
			{
				a = lAccounts.Values.FirstOrDefault(o => o.DeviceID == device && device != string.Empty);
				if (a != null) status = "R";
				else
				{
					a = NewAccount(device);
					status = "N";
				}
			}
			if (a.Blocked) return Error("B", a.UserID);
			if (Num(f, 9) > 0) a.LocID = (int)Num(f, 9);

			Reply r = new Reply { Status = status, UserID = a.UserID };
			if (status == string.Empty)
			{
				r.Note = "returning, coin " + a.Coin + ", adds credits " + a.PendingCredits;
				r.Add(Filler(), a.Coin, a.PendingCredits);
				a.Credits += a.PendingCredits;
				a.PendingCredits = 0;
				AddPorts(r, a);
				r.Add(Rank(a), JRank(a), a.UserID, Text(string.Empty), Text(string.Empty), AdIDs());
				r.Add(0, 0, 0, 0);
				for (int i = 0; i < 16; i++) r.Add(0);
				r.Add(a.MemberID, a.Password, string.Empty, string.Empty, a.PayAmount, UpdateDate, UpdateDate, 0, 0, PayLink(a));
				r.Add(0, 0, 0);
				r.Add(0, 0, 0, 0, 0, 0, 0, string.Empty, 0, 0, 0, 0, 0, string.Empty);
				r.Add(a.LocID);
				r.Add(a.BuyTrainRndNo, a.BuyExtendRndNo, a.BuyFireRndNo);
				r.Add(0, AdvWait(a), a.FirstHorse);
				r.Add(0, 0, 0, 0, 0, 0, 0);
				r.Add(0);	// the event list: none
				return r;
			}

			if (a.Horses.Count == 0) a.Horses.Add(NewHorse(RandomHorseNo(), Num(f, 3)));
			r.Note = (status == "N" ? "new account" : "restored account") + ", credits " + a.Credits + ", member " + a.MemberID;
			r.Add(Filler(), a.Credits, Text(string.Empty), Text(string.Empty), a.UserID, AdIDs());
			r.Add(0, 0, 0, 0);
			AddPorts(r, a);
			r.Add(a.MemberID, a.Password, string.Empty, string.Empty, a.PayAmount, UpdateDate, UpdateDate, 0, 0, PayLink(a));
			if (status == "R")
			{
				r.Add(Text(string.Empty), a.Coin);
				for (int i = 0; i < 16; i++) r.Add(a.Record != null ? a.Record[i] : 0);
				for (int i = 0; i < 16; i++) r.Add(0);
				r.Add(string.Empty, 0, 0, 0, 0, 0, 0, 0, string.Empty, 0, 0, 0, 0, 0, string.Empty);
				r.Add(a.LocID);
			}
			r.Add(0, AdvWait(a), a.FirstHorse);
			r.Add(0, 0, 0, 0, 0, 0, 0);
			r.Add(0);	// the event list: none
			r.Fields.AddRange(a.Horses[0]);
			return r;
		}

		string PayLink(Account a)
		{
			return "https://pay.example/topup?member=" + a.MemberID;
		}

		// ---- B01F, B04, B02, B03: new horses ----
		// request: 0-2 filler, 3 version, 4 lang, 5 device ID, 6 device, 7 user ID, then
		// B01F/B04: 8 check key, 9 time; B02: 8 gift ID; B03: 8 key code

		Reply HorseReply(Account a, string[] horse, object third)
		{
			a.Horses.Add(horse);
			Reply r = new Reply { UserID = a.UserID, Note = "horse " + horse[0] + " " + horse[1] };
			r.Add(Filler(), Filler(), Filler(), third);
			r.Fields.AddRange(horse);
			return r;
		}

		Reply BuyHorse(string[] f)
		{
			Reply e = Find(f, 3, 7, out Account a);
			if (e != null) return e;
			if (a.Coin <= 0) return Error("2", a.UserID, a.Coin);
			a.Coin -= 1;
			return HorseReply(a, NewHorse(RandomHorseNo(), Num(f, 4)), a.Coin);
		}

		Reply AdvToHorse(string[] f)
		{
			Reply e = Find(f, 3, 7, out Account a);
			if (e != null) return e;
			long wait = AdvWait(a);
			if (wait > 0) return Error("2", a.UserID, wait);
			a.NextAdHorse = DateTime.Now.AddSeconds(AdvWaitSeconds);
			return HorseReply(a, NewHorse(RandomHorseNo(), Num(f, 4)), AdvWaitSeconds);
		}

		Reply HorseFromGift(string[] f)
		{
			Reply e = Find(f, 3, 7, out Account a);
			if (e != null) return e;
			long giftID = Num(f, 8);
			Gift gift = a.Gifts.FirstOrDefault(g => g.GiftID == giftID);
			if (gift == null) return Error("3", a.UserID);
			a.Gifts.Remove(gift);
			return HorseReply(a, NewHorse(gift.HHCNo, Num(f, 4)), a.Coin);
		}

		Reply HorseFromKeyCode(string[] f)
		{
			Reply e = Find(f, 3, 7, out Account a);
			if (e != null) return e;
			string code = Field(f, 8).ToUpperInvariant();
			if (!lKeyCodes.TryGetValue(code, out int hhcNo)) return Error("2", a.UserID);
			if (lUsedKeyCodes.Contains(code)) return Error("3", a.UserID);
			lUsedKeyCodes.Add(code);
			return HorseReply(a, NewHorse(hhcNo, Num(f, 4)), a.Coin);
		}

		// ---- P01C, P02F: in-app purchase ----
		// P01C request: 0,1 filler, 2 version, 3 lang, 4 device ID, 5 device, 6 device type,
		// 7 user ID, 8 filler, 9 item, 10,11 filler, 12 check key, 13 time
		// P02F request: 0 version, 1 lang, 2 device ID, 3 device, 4 user ID, 5 device type, 6 item,
		// 7 purchase number, 8 order ID, 9 payload, 10 package, 11 product, 12 empty, 13 token,
		// 14 receipt, 15 check key, 16 time

		Reply BuyItemPrepare(string[] f)
		{
			Reply e = Find(f, 2, 7, out Account a);
			if (e != null) return e;
			int item = (int)Num(f, 9);
			string no = a.UserID + "-" + RandomLetters(8);
			a.Prepared[no] = item;
			Reply r = new Reply { UserID = a.UserID, Note = "item " + item + " purchase " + no };
			r.Add(Filler(), Filler(), Filler(), Filler(), no, Filler(), Filler(), 0, 0);
			return r;
		}

		Reply BuyItemConfirm(string[] f)
		{
			Reply e = Find(f, 0, 4, out Account a);
			if (e != null) return e;
			int item = (int)Num(f, 6);
			string no = Field(f, 7);
			if (!a.Prepared.TryGetValue(no, out int prepared) || prepared != item || Field(f, 8) == string.Empty)
				return Error("1", a.UserID);
			a.Prepared.Remove(no);
			Reply r = new Reply { UserID = a.UserID };
			if (item >= 11)
			{
				if (item == 11) a.BuyTrainRndNo = no;
				else if (item == 12) a.BuyExtendRndNo = no;
				else a.BuyFireRndNo = no;
				a.PurchasesToReport++;
				r.Note = "paid training " + item + " " + no;
				r.Add(Filler(), 0, a.FirstHorse);
				return r;
			}
			int pack = item <= 5 ? item : item - 5;
			if (item <= 5) a.PendingCredits += CreditPacks[pack];
			else a.Coin += CoinPacks[pack];
			a.PayAmount += PackPrices[pack];
			a.PurchasesToReport++;
			int giftNo = 0;
			if (a.FirstHorse == 0)
			{
				a.FirstHorse = 1;
				giftNo = BestHorseNo();
				a.Gifts.Add(new Gift { GiftID = lNextGiftID++, HHCNo = giftNo });
			}
			r.Note = "item " + item + ", credits to add " + a.PendingCredits + ", coin " + a.Coin;
			r.Add(Filler(), giftNo, a.FirstHorse);
			return r;
		}

		// ---- U02F: the balance refresh ----
		// request: 0-3 filler, 4 version, 5 lang, 6 device ID, 7 device, 8 filler, 9 user ID,
		// 10 filler, 11 "Start", 12 credits, 13 "End", 14 check key, 15 time, 16 filler

		Reply RefreshUser(string[] f)
		{
			Reply e = Find(f, 4, 9, out Account a);
			if (e != null) return e;
			a.Credits = Num(f, 12);
			Reply r = new Reply { UserID = a.UserID, Note = "coin " + a.Coin + ", adds credits " + a.PendingCredits + ", purchases " + a.PurchasesToReport };
			r.Add(Filler(), Filler(), Filler(), Filler(), Filler(), a.Coin, Filler(), Filler(), Filler(), a.PendingCredits, Filler());
			r.Add(a.PurchasesToReport > 0 ? 1 : 0, 0, Filler(), Rank(a), JRank(a));
			a.Credits += a.PendingCredits;
			a.PendingCredits = 0;
			a.PurchasesToReport = 0;
			for (int i = 0; i < 16; i++) r.Add(0);
			r.Add(0, 0, 0, 0);
			r.Add(a.BuyTrainRndNo, a.BuyExtendRndNo, a.BuyFireRndNo, a.FirstHorse);
			r.Add(0, 0, 0, 0, 0, 0, 0);
			if (a.Record != null)
			{
				r.Add("Start");
				foreach (long v in a.Record) r.Add(v);
				r.Add("End");
			}
			else
			{
				r.Add(string.Empty);
				for (int i = 0; i < 16; i++) r.Add(0);
				r.Add(string.Empty);
			}
			return r;
		}

		// ---- U04, U05: gift horses ----
		// U04 request: 0 filler, 1 version, 2,3 filler, 4 lang, 5 filler, 6 user ID, 7,8 filler,
		// 9 check key, 10 time, 11 filler
		// U05 request: 0-2 filler, 3 version, 4 filler, 5 lang, 6 device ID, 7 device, 8 filler,
		// 9 user ID, 10 gift ID, 11 filler, 12 member ID, 13 check key, 14 time, 15 filler

		Reply GiftList(string[] f)
		{
			Reply e = Find(f, 1, 6, out Account a);
			if (e != null) return e;
			Reply r = new Reply { UserID = a.UserID, Note = a.Gifts.Count + " gifts" };
			r.Add(a.Gifts.Count);
			foreach (Gift g in a.Gifts) r.Add(g.GiftID, g.HHCNo, 0);
			return r;
		}

		Reply TransferHorse(string[] f)
		{
			Reply e = Find(f, 3, 9, out Account a);
			if (e != null) return e;
			string member = Field(f, 12);
			Account to = lAccounts.Values.FirstOrDefault(o => string.Equals(o.MemberID, member, StringComparison.OrdinalIgnoreCase));
			if (to == null || to == a) return Error("2", a.UserID);
			long giftID = Num(f, 10);
			Gift gift = a.Gifts.FirstOrDefault(g => g.GiftID == giftID);
			if (gift == null) return Error("3", a.UserID);
			a.Gifts.Remove(gift);
			to.Gifts.Add(gift);
			return new Reply { UserID = a.UserID, Note = "gift " + giftID + " to " + to.MemberID };
		}

		// ---- D02: the race result ----
		// request: 0,1 filler, 2 version, 3 lang, 4 device ID, 5 device, 6 user ID, 7 filler,
		// 8 race, 9 horse, 10 place, 11 record time, 12 jockey, 13 filler, 14-29 the user's record,
		// 30 check key, 31 time, 32 filler

		Reply RaceResult(string[] f)
		{
			Reply e = Find(f, 2, 6, out Account a);
			if (e != null) return e;
			a.Record = new long[16];
			for (int i = 0; i < 16; i++) a.Record[i] = Num(f, 14 + i);
			a.Results.Add("race " + Field(f, 8) + " horse " + Field(f, 9) + " place " + Field(f, 10) + " time " + Field(f, 11) + " jockey " + Field(f, 12));
			Reply r = new Reply { UserID = a.UserID, Note = a.Results[a.Results.Count - 1] };
			r.Add(Rank(a), JRank(a));
			return r;
		}

		// ---- horses ----

		static readonly string[] lNameA = { "Swift", "Golden", "Silver", "Thunder", "Lucky", "Royal", "Storm", "Bright", "Noble", "Wild" };
		static readonly string[] lNameB = { "Arrow", "Star", "Wind", "Spirit", "Dream", "Comet", "Glory", "Flame", "River", "Prince" };

		/// <summary>A horse of the client's catalogue (ComHorseF.gComHorse).</summary>
		int RandomHorseNo()
		{
			return lRnd.Next(1, ComHorseF.gComHorse.Length);
		}

		/// <summary>A horse of the most stars in the catalogue: the first purchase's gift.</summary>
		int BestHorseNo()
		{
			int best = 0;
			List<int> nos = new List<int>();
			for (int i = 1; i < ComHorseF.gComHorse.Length; i++)
			{
				int stars = (int)PubF.Val(ComHorseF.getHorseValue(i, 0));
				if (stars > best) { best = stars; nos.Clear(); }
				if (stars == best) nos.Add(i);
			}
			return nos[lRnd.Next(nos.Count)];
		}

		string HorseName()
		{
			return lNameA[lRnd.Next(lNameA.Length)] + " " + lNameB[lRnd.Next(lNameB.Length)];
		}

		/// <summary>
		/// A new horse of catalogue number hhcNo (its stars, name in language lang, body and hair),
		/// in the layout DataProcF.FillNewHorse reads.
		/// </summary>
		string[] NewHorse(int hhcNo, long lang)
		{
			if (lang < 1 || lang > 4) lang = 1;
			int grade = Math.Max(1, (int)PubF.Val(ComHorseF.getHorseValue(hhcNo, 0)));
			string name = ComHorseF.getHorseValue(hhcNo, (int)lang);
			if (name == string.Empty) name = HorseName();
			int weight = lRnd.Next(430, 501);
			int bSpeed = 1000 + grade * 20 + lRnd.Next(30);
			int bPower = 300 + grade * 20 + lRnd.Next(40);
			int[] distances = { 1000, 1200, 1400, 1600, 1800, 2000, 2200, 2400 };
			int distance = distances[lRnd.Next(distances.Length)];
			int method = lRnd.Next(1, 5);
			int allowTrain = lRnd.Next(10, 21);
			List<string> h = new List<string>();
			void Add(params object[] v) { foreach (object o in v) h.Add(Convert.ToString(o, System.Globalization.CultureInfo.InvariantCulture)); }
			Add(hhcNo, Text(name), grade, 60 + grade * 5 + lRnd.Next(10), 2, lRnd.Next(2) == 0 ? "M" : "F");
			Add(lRnd.Next(1, 4).ToString() + lRnd.Next(10, 21).ToString() + lRnd.Next(30, 51).ToString());
			Add(weight, weight - 10, weight + 10);
			Add(lRnd.Next(40, 81), lRnd.Next(40, 81), lRnd.Next(40, 81));
			Add(bSpeed, 950 + (bSpeed - 950) * 6 / 10, bPower, 200 + (bPower - 200) * 6 / 10);
			Add(distance, Math.Max(1000, distance - 400), Math.Min(2400, distance + 400));
			Add(method, method.ToString(), lRnd.Next(1, 4));
			Add(Math.Max(1, (int)PubF.Val(ComHorseF.getHorseValue(hhcNo, 5))), Math.Max(1, (int)PubF.Val(ComHorseF.getHorseValue(hhcNo, 6))));
			Add(Text(HorseName()), Text(HorseName()));
			Add(allowTrain, allowTrain, lRnd.Next(2), 0);
			return h.ToArray();
		}
	}
}
