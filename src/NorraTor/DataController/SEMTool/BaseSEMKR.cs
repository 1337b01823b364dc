/*
 * Fetches keyword recommendations for each seed row of the filter table from every selected
 * recommender type and merges the Baidu and AG results into shared rows in _allData. It filters
 * those rows by seed equality, blocked words and a length score, then turns them into AGSEMKR
 * objects in DataSourceList. A second phase segments every kept keyword and counts, per seed, how
 * often each segment occurs and which other segments occur with it, producing ten-column rows that
 * can be written into a spreadsheet. DTSeedFilter and TypeList must be filled before GetKRResult,
 * and GetKRResult must run before GetTermFrequencyData, because both phases read _allData and the
 * filter table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using NorraTor.RENTETIX;
using NorraTor.Controls;
using ProgressBar = NorraTor.Controls.SuperProgressBar;
using NorraTor.DataController.SEMTool.KeywordRecommend;
using NorraTor.DDL;
using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.Interface;
using NorraTor.RES;
using SpreadsheetGear;

namespace NorraTor.DataController.SEMTool
{
	public class BaseSEMKR : ProgressbarMethod
	{
		#region Const

		/// <summary>
		/// Upper bound for the length score computed in outOfSize; keywords scoring above it are
		/// dropped.
		/// </summary>
		private const int SKIP_WORDSIZE = 12; //不能超过SKIP_WORDSIZE大小

		#endregion

		#region Member

		private AGAPI agAPI;

		/// <summary>
		/// Loaded lazily from an embedded resource by getAllBannedWord; after that first load it is
		/// left empty but not null.
		/// </summary>
		private List<string> _bannedWords = null;

		/// <summary>
		/// Also loaded lazily; words found here inside a kept keyword are collected into
		/// _autoNegativeWords instead of removing the keyword.
		/// </summary>
		private List<string> _bannedWords2 = null;

		/// <summary>
		/// Filled as a side effect of checkData through containsBanned2Word, and cleared at the
		/// start of each GetKRResult run.
		/// </summary>
		private List<string> _autoNegativeWords = new List<string>();

		/// <summary>
		/// Group labels from Baidu rows, used to label AG rows; nothing here clears it, so labels
		/// from earlier seeds also apply to later seeds.
		/// </summary>
		private List<string> _allBaiduLabel = new List<string>();

		private DataTable dtSeedFilter = null;

		/// <summary>
		/// Merged result rows: 0 seed, 1 keyword, 2 searches, 3 hot value (also read as PV), 4
		/// group label, 5 source, 6 average CPC.
		/// </summary>
		private List<string[]> _allData = new List<string[]>();

		private DataReader dataReader = new DataReader();

		private BindingList<AGSEMKR> dataSourceList = new BindingList<AGSEMKR>();

		private List<KeywordRecommendType> typeList = null;

		private bool rowStyleFlag = false;

		/// <summary>
		/// Per seed, a collection of segment words with their occurrence counts and highest-PV
		/// keyword.
		/// </summary>
		private Dictionary<string, WordTermFrequencyCollection> _words = new Dictionary<string, WordTermFrequencyCollection>();

		/// <summary>
		/// Keyed by seed and segment word joined with "_", holding the other segments that occurred
		/// in the same keywords.
		/// </summary>
		private Dictionary<string, WordTermFrequencyCollection> _relatedWords = new Dictionary<string, WordTermFrequencyCollection>();

		/// <summary>
		/// Segments of each seed text itself, used to skip segments that merely repeat the seed.
		/// </summary>
		private Dictionary<string, List<string>> _allSeedAndSegWords = new Dictionary<string, List<string>>();

		/// <summary>
		/// Occurrence count per seed and segment word, keyed the same way as _relatedWords; used as
		/// the denominator for related-word shares.
		/// </summary>
		private Dictionary<string, float> _allSeedWordsCount = new Dictionary<string, float>();

		#endregion

		#region Constructor

		public BaseSEMKR()
		{
		}

		#endregion

		#region Public Prop

		public List<KeywordRecommendType> TypeList
		{
			get { return typeList; }
			set { typeList = value; }
		}

		public BindingList<AGSEMKR> DataSourceList
		{
			get { return dataSourceList; }
			set { dataSourceList = value; }
		}

		public List<string> AutoNegativeWords
		{
			get { return _autoNegativeWords; }
			set { _autoNegativeWords = value; }
		}

		public DataTable DTSeedFilter
		{
			get
			{
				// GetKRResult and getAllSeedAndSegWords read the field directly, so the table must
				// first be created through this getter.
				if (dtSeedFilter == null)
				{
					dtSeedFilter = new DataTable();
					dtSeedFilter.Columns.Add("AccName");
					dtSeedFilter.Columns.Add("SeedWords");
					dtSeedFilter.Columns.Add("MatchType");
					dtSeedFilter.Columns.Add("NegativeWord");
					dtSeedFilter.Columns.Add("PvLow");
					dtSeedFilter.Columns.Add("PvHigh");
					dtSeedFilter.Columns.Add("CompeteLow");
					dtSeedFilter.Columns.Add("CompeteHigh");
					dtSeedFilter.Columns.Add("SearchRegion");
					dtSeedFilter.Columns.Add("RegionExtend");
					dtSeedFilter.Columns.Add("MaxNum");
					dtSeedFilter.Columns.Add("HotMonth");
					dtSeedFilter.Columns.Add("MonthFilter");
					dtSeedFilter.Columns.Add("RemoveDuplicate");
					dtSeedFilter.Columns.Add("DuplicateUIds");
					dtSeedFilter.Columns.Add("FileName");
					dtSeedFilter.Columns.Add("status");
					dtSeedFilter.Columns.Add("device");
				}
				return dtSeedFilter;
			}
		}

		#endregion

		#region Method

		public string GetKRResult()
		{
			string msg = string.Empty;
			try
			{
				AGAPICache.ClearAPIsCache();
				_allData.Clear();
				_autoNegativeWords.Clear();
				// The 900-unit progress span is split evenly among seed rows; for example 3 rows
				// give 300 units each.
				var accountProgress = 900.0f / dtSeedFilter.Rows.Count;
				// Per-type budget passed to each recommender: with 300 units per seed and 2 types,
				// (int)150 - 5 gives 145.
				float oneTypeNum = (int)(accountProgress / typeList.Count) - 5;
				for (int i = 0; i < dtSeedFilter.Rows.Count; i++)
				{
					DataRow dr = dtSeedFilter.Rows[i];

					//获取"种子词"关键词
					SetProgressBarValue(
						string.Format("正在分析种子词“{0}”", dr["SeedWords"].ToString().Trim()),
						(int)(i * accountProgress));

					//获取关键词推荐
					Dictionary<KeywordRecommendType, List<string[]>> krDataDic = new Dictionary<KeywordRecommendType, List<string[]>>();
					if (typeList.Count > 0)
					{
						SetProgressBarMsg(string.Format("正在获取“{0}”的推荐关键词", dr["SeedWords"].ToString().Trim()));
						foreach (KeywordRecommendType type in typeList)
						{
							List<string[]> oneSeedKRData = new List<string[]>();
							// A fresh recommender is created per seed and type, and it fills
							// oneSeedKRData in place; any message it returns is appended to the
							// result text.
							IKeywordRecommend kr = KeywordRecommendFactory.GetInstance().CreateKeywordRecommend(type);
							kr.AGProgressBar = AGProgressBar;
							msg += kr.GetKeywordRecommend(dr["SeedWords"].ToString().Trim(), oneTypeNum, dr, oneSeedKRData);
							if (oneSeedKRData.Count > 0)
							{
								// Only types that produced rows are added, so compareKeyword sees
								// a missing key for an empty source.
								krDataDic.Add(type, oneSeedKRData);
							}
						}
						SetProgressBarMsg(string.Format("获取“{0}”的推荐关键词完成", dr["SeedWords"].ToString().Trim()));
					}

					//合并关键词
					compareKeyword(krDataDic);

					//清空一个种子词后的数据
					krDataDic = null;
				}

				//绑定关键词推荐数据
				dataSourceList.Clear();
				// Passing null applies no negative-word filter, so every merged row is bound.
				SetExcelData(null);

				SetProgressBarValue("获取关键词推荐完成", 1200);
			}
			catch (Exception ex)
			{
				CLLog.Error("执行获取关键词推荐结果功能时发生错误！", ex);
				// Any failure replaces the accumulated messages with one fixed timeout message
				// after logging the real exception.
				msg = string.Format("获取关键词推荐结果时发生错误！原因：\r\n{0}\r\n", "网络连接超时！");
			}
			return msg;
		}

		/// <summary>
		/// Appends to dataSourceList without clearing it; GetKRResult clears it first. Rows whose
		/// keyword contains any given negative word are skipped.
		/// </summary>
		public void SetExcelData(string[] nagetiveWords)
		{
			if (_allData != null)
			{
				for (int i = 0; i < _allData.Count; i++)
				{
					string[] oneData = _allData[i];
					if (needFilterNagetiveWord(oneData[1], nagetiveWords))
					{ }
					else
					{
						AGSEMKR kr = new AGSEMKR();
						kr.SeedWords = oneData[0];
						kr.KeyWord = oneData[1];
						kr.GroupLable = oneData[4];
						kr.Source = oneData[5];
						kr.AVGCPC = oneData[6];
						int sear = 0;
						decimal hot = 0;
						// TryParse leaves 0 on failure, so non-numeric searches or hot values bind
						// as 0.
						int.TryParse(oneData[2], out sear);
						decimal.TryParse(oneData[3], out hot);
						kr.Searches = sear;
						kr.Hot = hot;
						dataSourceList.Add(kr);
					}
				}
			}
		}

		//对比关键词
		private void compareKeyword(Dictionary<KeywordRecommendType, List<string[]>> krDataDic)
		{
			//百度系统推荐词
			if (krDataDic.ContainsKey(KeywordRecommendType.FromBaidu)
				&& krDataDic[KeywordRecommendType.FromBaidu] != null
				&& krDataDic[KeywordRecommendType.FromBaidu].Count > 0)
			{
				// Baidu rows are filtered and stored first so that their labels are known before
				// AG rows are labelled.
				krDataDic[KeywordRecommendType.FromBaidu] = checkData(krDataDic[KeywordRecommendType.FromBaidu]);
				_allData.AddRange(krDataDic[KeywordRecommendType.FromBaidu]);
				getAllBaiduLabel(krDataDic);
			}
			//AG系统推荐词
			if (krDataDic.ContainsKey(KeywordRecommendType.FromAG)
				&& krDataDic[KeywordRecommendType.FromAG] != null
				&& krDataDic[KeywordRecommendType.FromAG].Count > 0)
			{
				krDataDic[KeywordRecommendType.FromAG] = checkData(krDataDic[KeywordRecommendType.FromAG]);
				// Works only when Baidu rows were also returned for this seed; otherwise AG rows
				// keep their own label column.
				setAGLabel(krDataDic);
				List<string[]> notSameKW = new List<string[]>();
				notSameKW.AddRange(krDataDic[KeywordRecommendType.FromAG]);
				if (krDataDic.ContainsKey(KeywordRecommendType.FromBaidu)
				&& krDataDic[KeywordRecommendType.FromBaidu] != null
				&& krDataDic[KeywordRecommendType.FromBaidu].Count > 0)
				{
					for (int i = 0; i < krDataDic[KeywordRecommendType.FromAG].Count; i++)
					{
						for (int k = 0; k < krDataDic[KeywordRecommendType.FromBaidu].Count; k++)
						{
							// Keywords are compared case-insensitively after trimming; the first
							// matching Baidu row wins.
							if (krDataDic[KeywordRecommendType.FromAG][i][1].ToLower().Trim()
								== krDataDic[KeywordRecommendType.FromBaidu][k][1].ToLower().Trim())
							{
								// The Baidu row is already referenced by _allData, so changing its
								// source and CPC here also changes the stored row.
								krDataDic[KeywordRecommendType.FromBaidu][k][5] = "AG系统/百度";
								krDataDic[KeywordRecommendType.FromBaidu][k][6] = krDataDic[KeywordRecommendType.FromAG][i][6];
								// Removal is by reference from the copy, leaving the list being
								// iterated untouched; only AG keywords absent from Baidu are added
								// below.
								notSameKW.Remove(krDataDic[KeywordRecommendType.FromAG][i]);
								break;
							}
						}
					}
				}
				krDataDic[KeywordRecommendType.FromAG] = notSameKW;
				_allData.AddRange(krDataDic[KeywordRecommendType.FromAG]);
			}
		}

		//###############################################################################################
		//过滤指定的否词
		//###############################################################################################
		private bool needFilterNagetiveWord(string keyword, string[] nagetiveWords)
		{
			// A null or empty list filters nothing; a blank entry would match every keyword
			// because any string contains the empty string.
			if (nagetiveWords == null
				|| nagetiveWords.Length == 0)
				return false;
			foreach (string word in nagetiveWords)
			{
				if (keyword.Trim().ToLower().Contains(word.Trim().ToLower()))
					return true;
			}
			return false;
		}

		//推荐词过滤器
		//1.比对“种子词”和“关键词”，剔除“种子词”与“关键词”相同的行
		//2.排除“屏蔽词”
		private List<string[]> checkData(List<string[]> dataList)
		{
			// Returns null for an empty input rather than an empty list.
			if (dataList == null || dataList.Count == 0)
				return null;
			List<string[]> paramStringList = new List<string[]>();
			// Rows are removed from a copy while the original is iterated, so indices of the loop
			// never shift.
			paramStringList.AddRange(dataList);
			for (int k = 0; k < dataList.Count; k++)
			{
				//比对"种子词/关键词"，如果相等则排除这行数据
				//排除包含屏蔽词的关键词
				//排除词数大于N的关键词
				if (dataList[k][0].Trim().ToLower() == dataList[k][1].Trim().ToLower()
				|| !saveThisKeyword(dataList[k][1]))
				{
					// Rows whose seed equals the keyword, or that saveThisKeyword rejects, are
					// dropped; kept rows also feed _autoNegativeWords.
					paramStringList.Remove(dataList[k]);
				}
			}
			return paramStringList;
		}

		private void getAllBaiduLabel(Dictionary<KeywordRecommendType, List<string[]>> krDataDic)
		{
			if (krDataDic != null
			&& krDataDic.ContainsKey(KeywordRecommendType.FromBaidu)
			&& krDataDic[KeywordRecommendType.FromBaidu] != null
			&& krDataDic[KeywordRecommendType.FromBaidu].Count > 0)
			{
				for (int i = 0; i < krDataDic[KeywordRecommendType.FromBaidu].Count; i++)
				{
					string[] oneData = krDataDic[KeywordRecommendType.FromBaidu][i];
					if (oneData != null
					&& oneData.Length > 4
					&& oneData[4] != null
					&& !_allBaiduLabel.Contains(oneData[4].Trim().ToLower()))
					{
						_allBaiduLabel.Add(oneData[4]);
					}
				}
			}
		}

		private void setAGLabel(Dictionary<KeywordRecommendType, List<string[]>> krDataDic)
		{
			if (!krDataDic.ContainsKey(KeywordRecommendType.FromBaidu)
				|| krDataDic[KeywordRecommendType.FromBaidu] == null
				|| krDataDic[KeywordRecommendType.FromBaidu].Count == 0)
			{
				return;
			}
			if (!krDataDic.ContainsKey(KeywordRecommendType.FromAG)
				|| krDataDic[KeywordRecommendType.FromAG] == null
				|| krDataDic[KeywordRecommendType.FromAG].Count == 0)
			{
				return;
			}
			for (int i = 0; i < krDataDic[KeywordRecommendType.FromAG].Count; i++)
			{
				for (int k = 0; k < _allBaiduLabel.Count; k++)
				{
					if (krDataDic[KeywordRecommendType.FromAG][i][1].Trim().ToLower().Contains(_allBaiduLabel[k].Trim().ToLower()))
					{
						krDataDic[KeywordRecommendType.FromAG][i][4] = _allBaiduLabel[k];
						break;
					}
				}
			}
		}

		//###############################################################################################
		//+关键词N
		//过滤屏蔽词
		//###############################################################################################
		private bool saveThisKeyword(string keyword)
		{ //排除屏蔽词
			// Order matters: blocked words are checked before length, and auto-negative words are
			// collected only for keywords that pass both.
			if (containsBannedWord(keyword))
				return false;
			//排除大于N的关键词
			if (outOfSize(keyword))
				return false;
			// Only records matching words; the keyword is kept whatever this finds.
			containsBanned2Word(keyword);
			return true;
		}

		//排除屏蔽词
		//banned.txt 全屏蔽
		private bool containsBannedWord(string keyword)
		{
			// Matching is case-sensitive substring search against the list as it stands after
			// loading.
			getAllBannedWord();
			for (int k = 0; k < _bannedWords.Count; k++)
			{
				if (keyword.Contains(_bannedWords[k]))
					return true;
			}
			return false;
		}

		//banned2.txt 自动否词
		private void containsBanned2Word(string keyword)
		{
			getAllBannedWord();
			for (int k = 0; k < _bannedWords2.Count; k++)
			{
				if (keyword.Contains(_bannedWords2[k]) && !_autoNegativeWords.Contains(_bannedWords2[k]))
				{
					_autoNegativeWords.Add(_bannedWords2[k]);
				}
			}
		}

		private void getAllBannedWord()
		{
			if (_bannedWords == null)
			{
				_bannedWords = new List<string>();
				ResClass res = new ResClass();
				// The resource is read as GB2312 text; a missing resource leaves the list empty,
				// and blank or repeated trimmed lines are skipped.
				using (Stream stream = res.GetType().Assembly.GetManifestResourceStream("NorraTor.RES.KR.banned.txt"))
				{
					if (stream != null)
					{
						using (StreamReader sr = new StreamReader(stream, System.Text.Encoding.GetEncoding("GB2312")))
						{
							string line = null;
							while ((line = sr.ReadLine()) != null)
							{
								if (string.IsNullOrEmpty(line.Trim()))
								{ continue; }
								if (_bannedWords.Contains(line.Trim()))
								{ continue; }
								_bannedWords.Add(line.Trim());
							}
						}
					}
				}
			}
			if (_bannedWords2 == null)
			{
				_bannedWords2 = new List<string>();
				ResClass res = new ResClass();
				using (Stream stream = res.GetType().Assembly.GetManifestResourceStream("NorraTor.RES.KR.banned2.txt"))
				{
					if (stream != null)
					{
						using (StreamReader sr = new StreamReader(stream, System.Text.Encoding.GetEncoding("GB2312")))
						{
							string line = null;
							while ((line = sr.ReadLine()) != null)
							{
								if (string.IsNullOrEmpty(line.Trim()))
								{ continue; }
								if (_bannedWords2.Contains(line.Trim()))
								{ continue; }
								_bannedWords2.Add(line.Trim());
							}
						}
					}
				}
				// The first list's entries are appended to the second list and the first list is
				// then emptied; being empty rather than null, it is not loaded again.
				_bannedWords2.AddRange(_bannedWords.ToArray());
				_bannedWords.Clear();
			}
		}

		//字符过滤
		//每个汉字按3个字母计算，每个字母按1个“字母”计算，得到平均长度大于N的关键字剔除
		private bool outOfSize(string keyword)
		{
			int chineseNum = 0;
			int letterNum = 0;
			//每个汉字按3个字母计算，每个字母按1个“字母”计算
			char[] chars = keyword.ToCharArray();
			foreach (char c in chars)
			{
				if (IsChinese(c))
				{ chineseNum++; }
				else
				{ letterNum++; }
			}
			// Letters are integer-divided by 3: 13 wide characters score 13 and are dropped, while
			// 38 ASCII letters score 12 and are kept.
			return (chineseNum + letterNum / 3) > SKIP_WORDSIZE;
		}

		private bool IsChinese(char c)
		{
			// Any code unit above 0x80 counts as a wide character, including accented Latin
			// letters and full-width punctuation.
			return Convert.ToInt32(c) > Convert.ToInt32(0x0080);
		}

		#endregion

		#region Table词频

		/// <summary>
		/// Rebuilds all frequency dictionaries, so each call reflects only the current _allData.
		/// </summary>
		public List<string[]> GetTermFrequencyData()
		{
			List<string[]> rst = new List<string[]>();
			_words = new Dictionary<string, WordTermFrequencyCollection>();
			_relatedWords = new Dictionary<string, WordTermFrequencyCollection>();
			_allSeedWordsCount = new Dictionary<string, float>();
			analyseWord(getSegmentWords());
			if (_words == null || _words.Count == 0)
				return rst;
			//设置progress
			float seedPrgress = 100f / _words.Count;
			int topNum = 3;
			float allFrequency = 0;
			foreach (string seed in _words.Keys)
			{
				// Each seed gets 100/seedCount progress units: with 4 seeds (25 units) a seed of
				// 50 words adds 1 every 2 words, while a seed of 10 words gets wordPrgress 0 and
				// adds (int)2.5 = 2 per word.
				int wordPrgress = (int)(_words[seed].Count / seedPrgress);
				int percentPrgress = (int)(seedPrgress / _words[seed].Count);
				for (int i = 0; i < _words[seed].Count; i++)
				{
					WordTermFrequency wordTermFrequency = _words[seed][i];
					string[] oneRow = new string[10];
					oneRow[0] = seed;
					oneRow[1] = wordTermFrequency.Word;
					// Row layout: seed, segment, occurrence count divided by the total merged row
					// count, highest-PV keyword, then up to three related words each followed by
					// its share.
					oneRow[2] = (wordTermFrequency.Frequency / _allData.Count).ToString();
					oneRow[3] = wordTermFrequency.Keyword;
					WordTermFrequency[] topWords = getTopNWord(seed, wordTermFrequency.Word, topNum, ref allFrequency);
					if (topWords != null)
					{
						// Overwrites the related-frequency sum set by getTopNWord with the
						// segment's own occurrence count, so a related word seen with it 2 times
						// out of 4 occurrences gets 0.5.
						allFrequency = _allSeedWordsCount[seed + "_" + wordTermFrequency.Word];
						for (int k = 0; k < topNum; k++)
						{
							if (topWords[k] == null)
							{ continue; }
							oneRow[4 + k * 2] = topWords[k].Word;
							// Empty top slots are skipped, leaving those columns null.
							oneRow[5 + k * 2] = (topWords[k].Frequency / allFrequency).ToString();
						}
					}
					rst.Add(oneRow);
					if (wordPrgress > 0 && (i + 1) % wordPrgress == 0)
					{
						AddProgressBarValue(1);
					}
					else if (wordPrgress == 0)
					{
						AddProgressBarValue(percentPrgress);
					}
				}
			}
			return rst;
		}

		public void SetTermFrequencyData(AGCell wbvprice_kr, string[] formatTFFormat, List<string[]> tfData)
		{
			// The workbook is locked while sheet index 1 is cleared and filled, and released
			// before sorting.
			wbvprice_kr.Workbook.GetLock();
			wbvprice_kr.Workbook.ActiveWorkbook.Worksheets[1].Cells.Clear();
			for (int i = 0; i < tfData.Count; i++)
			{
				for (int k = 0; k < tfData[i].Length; k++)
				{
					// Data rows start at row 1, leaving row 0 of the sheet unwritten.
					wbvprice_kr.Workbook.ActiveWorkbook.Worksheets[1].Cells[i + 1, k].Value = tfData[i][k];
				}
				// Progress maps this loop onto 900 to 1000.
				SetProgressBarValue("正在进行词频分析", 900 + (int)(100f * i / tfData.Count));
			}
			for (int i = 0; i < formatTFFormat.Length; i++)
			{
				if (!String.IsNullOrEmpty(formatTFFormat[i]))
				{
					wbvprice_kr.Workbook.ActiveWorkbook.Worksheets[1].Cells[0, i].EntireColumn.NumberFormat = formatTFFormat[i];
				}
			}
			((ISheet)wbvprice_kr.Workbook.ActiveWorkbook.Worksheets[0]).Select();
			wbvprice_kr.Workbook.ReleaseLock();
			// Sorts by seed and by the frequency share column.
			wbvprice_kr.SortData(new int[] { 0, 2 }, false);
		}

		/// <summary>
		/// Requires allSegWords to line up by index with _allData, as getSegmentWords() produces
		/// it.
		/// </summary>
		private void analyseWord(AGSegmention[][] allSegWords)
		{
			if (_allData == null || _allData.Count == 0)
				return;
			if (allSegWords == null || allSegWords.Length == 0)
				return;
			getAllSeedAndSegWords();
			// Progress totals about 300 units: 900 rows add 1 every 3 rows, while 100 rows give
			// wordPrgress 0 and add 3 per row.
			int wordPrgress = (int)(_allData.Count / 300f);
			int percentPrgress = (int)(300f / (_allData.Count));
			for (int i = 0; i < _allData.Count; i++)
			{
				if (allSegWords[i] == null || allSegWords[i].Length == 0)
				{ continue; }
				foreach (AGSegmention word in allSegWords[i])
				{
					// Rows whose seed text is not among the table's seed texts contribute nothing.
					if (!_allSeedAndSegWords.ContainsKey(_allData[i][0]))
					{ continue; }
					//种子词为分词，跳过
					if (_allSeedAndSegWords[_allData[i][0]].Contains(word.KeyWord))
					{ continue; }
					//词
					if (!_words.ContainsKey(_allData[i][0]))
					{
						_words.Add(_allData[i][0], new WordTermFrequencyCollection());
					}
					//种子词
					WordTermFrequency wordTermFrequency = _words[_allData[i][0]][_allData[i][0], word.KeyWord];
					// A null lookup is treated as the first occurrence of this segment for the
					// seed.
					if (wordTermFrequency != null)
					{
						wordTermFrequency.Frequency += 1;
						float kPv = 0;
						float.TryParse(_allData[i][3], out kPv);
						// Only a strictly higher PV replaces the representative keyword, so ties
						// keep the earlier keyword.
						if (kPv > wordTermFrequency.KeywordPV)
						{
							wordTermFrequency.Keyword = _allData[i][1];
							wordTermFrequency.KeywordPV = kPv;
						}
					}
					else
					{
						wordTermFrequency = new WordTermFrequency();
						wordTermFrequency.Seed = _allData[i][0];
						wordTermFrequency.Word = word.KeyWord;
						wordTermFrequency.Keyword = _allData[i][1];
						// A non-numeric column 3 counts as 0, as for later occurrences.
						float firstPv = 0;
						float.TryParse(_allData[i][3], out firstPv);
						wordTermFrequency.KeywordPV = firstPv;
						wordTermFrequency.Frequency = 1;
						_words[_allData[i][0]].Add(wordTermFrequency);
					}
					// Counted once per segment occurrence, matching the Frequency increment above.
					if (!_allSeedWordsCount.ContainsKey(_allData[i][0] + "_" + word.KeyWord))
					{
						_allSeedWordsCount.Add(_allData[i][0] + "_" + word.KeyWord, 1f);
					}
					else
					{
						_allSeedWordsCount[_allData[i][0] + "_" + word.KeyWord] += 1f;
					}
					//关联词
					foreach (AGSegmention relatedWord in allSegWords[i])
					{
						if (relatedWord.KeyWord == word.KeyWord)
						{ continue; }
						//关联词为分词，跳过
						if (_allSeedAndSegWords[_allData[i][0]].Contains(relatedWord.KeyWord))
						{ continue; }
						// Every other segment of the same keyword, except repeats of this one and
						// seed segments, is counted as related to this segment.
						if (!_relatedWords.ContainsKey(_allData[i][0] + "_" + word.KeyWord))
						{
							_relatedWords.Add(_allData[i][0] + "_" + word.KeyWord, new WordTermFrequencyCollection());
						}
						WordTermFrequency relatedWordTermFrequency = _relatedWords[_allData[i][0] + "_" + word.KeyWord][word.KeyWord, relatedWord.KeyWord];
						if (relatedWordTermFrequency != null)
						{
							relatedWordTermFrequency.Frequency += 1;
						}
						else
						{
							relatedWordTermFrequency = new WordTermFrequency();
							relatedWordTermFrequency.Seed = word.KeyWord;
							relatedWordTermFrequency.Word = relatedWord.KeyWord;
							relatedWordTermFrequency.Frequency = 1;
							_relatedWords[_allData[i][0] + "_" + word.KeyWord].Add(relatedWordTermFrequency);
						}
					}
				}
				if (wordPrgress > 0 && (i + 1) % wordPrgress == 0)
				{
					AddProgressBarValue(1);
				}
				else if (wordPrgress == 0)
				{
					AddProgressBarValue(percentPrgress);
				}
			}
		}

		private WordTermFrequency[] getTopNWord(string seed, string word, int topNum, ref float allFrequency)
		{
			// Returns null when the segment has no related words, which the caller treats as no
			// top-word columns.
			if (topNum <= 0 || _relatedWords == null || _relatedWords.Count == 0)
				return null;
			if (!_relatedWords.ContainsKey(seed + "_" + word) || _relatedWords[seed + "_" + word] == null || _relatedWords[seed + "_" + word].Count == 0)
				return null;
			// Reset here and summed over all related words, even though the caller replaces it
			// afterwards.
			allFrequency = 0;
			WordTermFrequency[] maxWordTermFrequency = new WordTermFrequency[topNum];
			foreach (WordTermFrequency item in _relatedWords[seed + "_" + word])
			{
				allFrequency += item.Frequency;
				for (int i = 0; i < topNum; i++)
				{
					if (maxWordTermFrequency[i] == null)
					{
						maxWordTermFrequency[i] = new WordTermFrequency();
						maxWordTermFrequency[i].Word = item.Word;
						maxWordTermFrequency[i].Frequency = item.Frequency;
						break;
					}
					else
					{
						// Insertion into a descending array: frequencies 2, 5, 3 give [5, 3, 2].
						// Strict comparison keeps earlier items ahead on ties, and items smaller
						// than every full slot are dropped.
						if (item.Frequency > maxWordTermFrequency[i].Frequency)
						{
							// Slots below the insertion point shift down one, dropping the last;
							// copies are made so the shifted entries are new objects.
							for (int k = topNum - 1; k > i; k--)
							{
								if (maxWordTermFrequency[k - 1] == null)
								{ continue; }
								maxWordTermFrequency[k] = new WordTermFrequency();
								maxWordTermFrequency[k].Word = maxWordTermFrequency[k - 1].Word;
								maxWordTermFrequency[k].Frequency = maxWordTermFrequency[k - 1].Frequency;
							}
							maxWordTermFrequency[i] = new WordTermFrequency();
							maxWordTermFrequency[i].Word = item.Word;
							maxWordTermFrequency[i].Frequency = item.Frequency;
							break;
						}
					}
				}
			}
			return maxWordTermFrequency;
		}

		private void getAllSeedAndSegWords()
		{
			// Rebuilt on each call from the seed column, using the untrimmed cell text as key.
			_allSeedAndSegWords = new Dictionary<string, List<string>>();
			for (int i = 0; i < dtSeedFilter.Rows.Count; i++)
			{
				// Duplicate seed texts share one entry, since dictionary keys must be unique.
				if (!_allSeedAndSegWords.ContainsKey(dtSeedFilter.Rows[i]["SeedWords"].ToString()))
					_allSeedAndSegWords.Add(dtSeedFilter.Rows[i]["SeedWords"].ToString(), new List<string>());
			}
			string[] seedKeys = _allSeedAndSegWords.Keys.ToArray();
			// The seed keys are segmented in one batch; results must come back in the same order
			// as seedKeys.
			AGSegmention[][] allSeedSegWords = getSegmentWords(seedKeys);
			for (int i = 0; i < allSeedSegWords.Length; i++)
			{
				// Segment results are matched back by index into the keys passed in.
				if (_allSeedAndSegWords.ContainsKey(seedKeys[i]))
				{
					// A seed with no segments keeps an empty list, so no segment is skipped for
					// it.
					if (allSeedSegWords[i] == null || allSeedSegWords[i].Length == 0)
					{ continue; }
					foreach (AGSegmention item in allSeedSegWords[i])
					{
						_allSeedAndSegWords[seedKeys[i]].Add(item.KeyWord);
					}
				}
			}
		}

		private AGSegmention[][] getSegmentWords()
		{
			if (_allData == null || _allData.Count == 0)
				return null;
			// Index i of the result corresponds to row i of _allData, which analyseWord relies on.
			string[] words = new string[_allData.Count];
			for (int i = 0; i < words.Length; i++)
			{
				words[i] = _allData[i][1];
			}
			return getSegmentWords(words);
		}

		private AGSegmention[][] getSegmentWords(string[] seeds)
		{
			//指定百度的词性
			string[] definePOS = new string[] { 
            	"POS_D_V", //动词
            	"POS_D_N", //名词
            	"POS_A_NZ", //其他专名
            	"POS_A_NX", //字母专名
            	"POS_A_NT", //机构团体
            	"POS_A_NS", //地名
            	"POS_A_NR", //人名
            	"POS_D_F", //方位词
            	"POS_D_S", //处所词
            	"POS_D_T", //时间词
            	"POS_UNK"}; //未知
			// Tokenizes the texts with the given mode and the part-of-speech codes listed above.
			return dataReader.GetTokenizedWordsByMode(seeds, 2, false, definePOS);
		}

		#endregion
	}
}
