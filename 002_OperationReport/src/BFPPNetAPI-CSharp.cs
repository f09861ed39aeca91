/*
 * Wraps a native text-matching engine for managed callers. Classes such as Token, Datatype,
 * StartEndPair and the Parameter* types each hold a native pointer and reach the engine's record
 * through BFPP.Native.From; their setters change that record and most then call Write on it. Plain
 * data classes carry engine output, limits and exception details back to callers. Vault is one
 * shared object that scans a QKB folder for six kinds of library files and caches their headers in
 * six lists guarded by one static mutex. It also watches the folder, so a changed file refreshes
 * the caches and raises Changed on a worker thread; Create stores the path, starts the watcher and
 * fills the caches.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Reflection;
using System.Data;

using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Versioning;
using Microsoft.VisualC;

using System.IO;
using System.Threading;

namespace FendeVel.BlueFusionPP
{
	/// <summary>
	/// Shared limits: UNLIMITED equals int.MaxValue, sensitivity runs from 50 to 100 with the
	/// default 85 inside that range, and the fuzzy threshold spans 0 to 100.
	/// </summary>
	public class Constants
	{
		public Constants()
		{
		}

		public static uint UNLIMITED = 2147483647U;

		public static int MAX_TOKENS_PER_DATATYPE = 32;

		public static int MAX_CATS_PER_TOKEN = 32;

		public static int SENSITIVITY_MIN = 50;

		public static int SENSITIVITY_MAX = 100;

		public static int SENSITIVITY_DEFAULT = 85;

		public static double MATCH_DEFN_TOKEN_COMB_RULE_WEIGHT_DEFAULT = 100.0;

		public static int MAX_CHARS_DATATYPE_NAME = 80;

		public static int MAX_CHARS_DEFINITION_NAME = 80;

		public static int MAX_CHARS_TOKEN_NAME = 80;

		public static int MAX_CHARS_GENDER_ABBREV = 1;

		public static int MAX_CHARS_IDENTITY = 32;

		public static int MAX_CHARS_FILENAME = 1024;

		public static int MAX_CHARS_MATCHCODE = 256;

		public static int MAX_CHARS_SEPARATOR = 16;

		public static int MAX_CHARS_STANDARDIZATION_SEPARATOR = 16;

		public static int MAX_CHARS_EXTRACTION_SEPARATOR = 16;

		/// <summary>
		/// InputUnparsed.SetText enforces this cap on input text.
		/// </summary>
		public static int MAX_CHARS_STRING = 256;

		public static uint FUZZY_THRESHOLD_MIN = 0U;

		public static uint FUZZY_THRESHOLD_MAX = 100U;
	}

	public class SoughtCategoryTokenStruct
	{
		public SoughtCategoryTokenStruct(string s, string t)
		{
			this.sought = s;
			this.token = t;
		}

		public string Sought
		{
			get
			{
				return this.sought;
			}
		}

		public string Token
		{
			get
			{
				return this.token;
			}
		}

		private string sought;

		private string token;
	}

	public class SeparatorInfo
	{
		public SeparatorInfo([MarshalAs(UnmanagedType.U1)] bool u, string s)
		{
			this.useseparator = u;
			this.separator = s;
		}

		public bool UseSeparator
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.useseparator;
			}
		}

		public string Separator
		{
			get
			{
				return this.separator;
			}
		}

		private bool useseparator;

		private string separator;
	}

	public class AbbrevDesc
	{
		public AbbrevDesc(string a, string d)
		{
			this.abbreviation = a;
			this.description = d;
		}

		/// <summary>
		/// Only the abbreviation is returned, so a list that shows these items displays
		/// abbreviations without descriptions.
		/// </summary>
		public override string ToString()
		{
			return this.abbreviation;
		}

		public string Abbreviation
		{
			get
			{
				return this.abbreviation;
			}
		}

		public string Description
		{
			get
			{
				return this.description;
			}
		}

		/// <summary>
		/// Example: abbreviation "M" with description "Male" gives "M   (Male)", with three spaces
		/// before the parenthesis.
		/// </summary>
		public string LongFormat
		{
			get
			{
				return string.Format("{0}   ({1})", this.abbreviation, this.description);
			}
		}

		private string abbreviation;

		private string description;
	}

	/// <summary>
	/// Lookups scan the list in order and compare abbreviations without regard to case, so with
	/// duplicate abbreviations the first entry wins.
	/// </summary>
	[DefaultMember("Item")]
	public class AbbrevDescDictionary : List<AbbrevDesc>
	{
		public AbbrevDesc[] GetArray()
		{
			// The result is a new array holding the same entry objects in list order, so resizing
			// or reordering it leaves the list unchanged.
			AbbrevDesc[] array = new AbbrevDesc[this.Count];
			base.CopyTo(array);
			return array;
		}

		public string[] GetAbbreviations()
		{
			string[] array = new string[this.Count];
			for (int i = 0; i < this.Count; i++)
			{
				array[i] = this[i].Abbreviation;
			}
			return array;
		}

		public AbbrevDesc GetAbbreviation(string a)
		{
			foreach (AbbrevDesc abbrevDesc in this)
			{
				if (string.Compare(abbrevDesc.Abbreviation, a, true) == 0)
				{
					return abbrevDesc;
				}
			}
			// A missing abbreviation gives null here but an empty string from
			// GetAbbreviationDescription, so that method cannot tell a missing entry from an empty
			// description.
			return null;
		}

		public string GetAbbreviationDescription(string a)
		{
			foreach (AbbrevDesc abbrevDesc in this)
			{
				if (string.Compare(abbrevDesc.Abbreviation, a, true) == 0)
				{
					return abbrevDesc.Description;
				}
			}
			return string.Empty;
		}

		public AbbrevDescDictionary()
		{
		}
	}

	public class ImportLogLocale
	{
		public string Locale;

		public string SrcLocale;

		public bool Success;

        public string Reason;

		public Dictionary<DefinitionType, Dictionary<string, string>> Defs;
	}

	public class BFExceptionSingle : Exception
	{
		/// <summary>
		/// This constructor leaves message null, so GetMessage returns null, while
		/// Exception.Message still gives the framework's default text.
		/// </summary>
		public BFExceptionSingle()
		{
		}

		public BFExceptionSingle(string message) : base(message)
		{
			this.message = message;
		}

		public string GetMessage()
		{
			return this.message;
		}

		protected string message;
	}

	public class BFExceptionUsedByOther : BFExceptionSingle
	{
		public BFExceptionUsedByOther(string message, string localeIsoCode, DefinitionType type, string name) : base(message)
		{
			this.localeIsoCode = localeIsoCode;
			this.type = type;
			this.name = name;
		}

		public string GetUsedBy()
		{
			// Example: locale "de-DE", a type and name "City" give "de-DE", then the enum member's
			// name, then "City", joined by single spaces.
			return this.localeIsoCode + " " + this.type.ToString() + " " + this.name;
		}

		private string localeIsoCode;

		private DefinitionType type;

		private string name;
	}

	public class BFExceptionMultiple : Exception
	{
		public BFExceptionMultiple(string message, List<string> errors, bool onlyWarnings) : base(message)
		{
			this.message = message;
			// The messages are copied into a new collection, so later changes to the caller's list
			// do not reach the exception; a null errors list throws here.
			this.errors = new StringCollection();
			this.errors.AddRange(errors.ToArray());
			this.onlyWarnings = onlyWarnings;
		}

		public string GetMessage()
		{
			return this.message;
		}

		public StringCollection GetErrors()
		{
			return this.errors;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool OnlyWarnings()
		{
			return this.onlyWarnings;
		}

		protected string message;

		protected StringCollection errors;

		protected bool onlyWarnings;
	}

	public partial class Token
	{
		/// <summary>
		/// Equality compares native pointers, so wrappers built by separate GetTokens calls are
		/// equal when they point at the same native token.
		/// </summary>
		public unsafe Token(BFPP.Token* pToken, Datatype pDatatype)
		{
			this.m_pToken = pToken;
			this.m_pDatatype = pDatatype;
		}

		public unsafe Token()
		{
			this.m_pToken = null;
			this.m_pDatatype = null;
		}

		public override string ToString()
		{
			return this.GetName();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool Equals(object obj)
		{
			bool result;
			// The exact runtime types must match, so an instance of a subclass never equals a
			// base-class instance with the same pointer.
			if (obj == null || !obj.GetType().Equals(base.GetType()))
			{
				result = false;
			}
			else
			{
				result = (this.m_pToken == ((Token)obj).m_pToken);
			}
			return result;
		}

		public Datatype GetDatatype()
		{
			return this.m_pDatatype;
		}

		public unsafe string GetName()
		{
			return BFPP.Native.From<BFPP.TokenData>(this.m_pToken).Name;
		}

		public unsafe BFPP.Token* GetPtr()
		{
			return this.m_pToken;
		}

		private unsafe BFPP.Token* m_pToken;

		private Datatype m_pDatatype;
	}
	public partial class Datatype
	{
		/// <summary>
		/// Every getter and setter goes through Data(), which reaches the native record through
		/// m_pDatatype; the Locale is kept for the dirty flag and for removal checks.
		/// </summary>
		public unsafe Datatype(BFPP.Datatype* pDatatype, Locale pLocale)
		{
			this.m_pDatatype = pDatatype;
			this.m_pLocale = pLocale;
			this.dirty = false;
		}

		public unsafe Datatype()
		{
			this.m_pDatatype = null;
			this.m_pLocale = null;
			this.dirty = false;
		}

		public override string ToString()
		{
			return this.GetName();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool Equals(object obj)
		{
			bool result;
			if (obj == null || !obj.GetType().Equals(base.GetType()))
			{
				result = false;
			}
			else
			{
				result = (this.m_pDatatype == ((Datatype)obj).m_pDatatype);
			}
			return result;
		}

		public Locale GetLocale()
		{
			return this.m_pLocale;
		}

		private unsafe BFPP.DatatypeData Data()
		{
			return BFPP.Native.From<BFPP.DatatypeData>(this.m_pDatatype);
		}

		public string GetName()
		{
			return this.Data().Name;
		}

		public string GetComment()
		{
			return this.Data().Comment;
		}

		public void SetComment(string contents)
		{
			// The datatype and its locale are both marked dirty so that a later save of the locale
			// sees the new comment; SetDirty, by contrast, sets only the datatype's flag.
			this.Data().Comment = contents;
			this.Data().Dirty = true;
			this.Data().Locale.Dirty = true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool GetDirty()
		{
			return this.Data().Dirty;
		}

		public void SetDirty([MarshalAs(UnmanagedType.U1)] bool dirty)
		{
			this.Data().Dirty = dirty;
		}

		public unsafe List<Token> GetTokens()
		{
			List<Token> list = new List<Token>();
			// A new wrapper is built for each native token on every call, in native order, each
			// pointing back to this Datatype.
			foreach (BFPP.TokenData t in this.Data().Tokens)
			{
				list.Add(new Token((BFPP.Token*)t.Ptr(), this));
			}
			return list;
		}

		// A data type can be removed while no other data type's definition calls one of its definitions.
		[return: MarshalAs(UnmanagedType.U1)]
		public bool CanBeRemoved()
		{
			// Only definitions of this datatype are examined; a non-null result from UsedBy means
			// another definition refers to one of them.
			foreach (BFPP.DefinitionData d in this.m_pLocale.Data().Definitions)
			{
				if (d.Datatype == this.GetName() && this.m_pLocale.UsedBy(d, this.GetName()) != null)
				{
					return false;
				}
			}
			// Even when no definition refers to this datatype, a read-only locale blocks removal.
			return !this.m_pLocale.GetIsReadOnly();
		}

		public unsafe BFPP.Datatype* GetPtr()
		{
			return this.m_pDatatype;
		}

		private unsafe BFPP.Datatype* m_pDatatype;

		private Locale m_pLocale;

		private bool dirty;
	}

	/// <summary>
	/// The text lives in a GCHandle whose IntPtr is kept in m_pInput; GetText reads the string back
	/// through the same handle.
	/// </summary>
	public class InputUnparsed
	{
		public unsafe InputUnparsed()
		{
			this.m_pInput = null;
		}

		public unsafe void Destroy()
		{
			std.NodeHandle* pInput = this.m_pInput;
			if (null != pInput)
			{
				Module1.DestroyElement(pInput);
				Module1.delete((void*)pInput);
				this.m_pInput = null;
			}
		}

		// The engine refuses an input longer than Constants.MAX_CHARS_STRING characters.
		public unsafe void SetText(string testinput)
		{
			// Example: 256 characters pass and 257 throw; the throw comes before Destroy, so a
			// rejected call leaves the previous text in place.
			if (testinput.Length > Constants.MAX_CHARS_STRING)
			{
				throw new BFExceptionSingle("The input is longer than " + Constants.MAX_CHARS_STRING + " characters.");
			}
			// The previous handle is released first, so each SetText leaves exactly one live
			// handle.
			this.Destroy();
			this.m_pInput = (std.NodeHandle*)GCHandle.ToIntPtr(GCHandle.Alloc(testinput));
		}

		// The text that SetText gave ("" before).
		internal unsafe string GetText()
		{
			return this.m_pInput == null ? string.Empty : (string)GCHandle.FromIntPtr((IntPtr)this.m_pInput).Target;
		}

		public unsafe std.NodeHandle* m_pInput;
	}

	public class InputParsed
	{
		public unsafe InputParsed()
		{
			this.m_pInput = null;
		}

		public unsafe void Destroy()
		{
			if (null != this.m_pInput)
			{
				Module1.edp(this.m_pInput, 1U);
				this.m_pInput = null;
			}
		}

		// The input as tokens: each token with its text.
		public unsafe void SetTokenStringMap(Dictionary<string, string> tokenmapping)
		{
			// GCHandle.Alloc keeps a reference to the caller's dictionary, not a copy, so later
			// changes to that dictionary show up in GetTokenStringMap.
			this.Destroy();
			this.m_pInput = (std.NodeHandleGo*)GCHandle.ToIntPtr(GCHandle.Alloc(tokenmapping));
		}

		// The token-to-text mapping that SetTokenStringMap gave (empty before).
		internal unsafe Dictionary<string, string> GetTokenStringMap()
		{
			// With nothing set, a fresh empty dictionary is returned, and entries added to it are
			// not kept.
			return this.m_pInput == null ? new Dictionary<string, string>() : (Dictionary<string, string>)GCHandle.FromIntPtr((IntPtr)this.m_pInput).Target;
		}

		public unsafe std.NodeHandleGo* m_pInput;
	}

	public class OutputCategoryLikelihood
	{
		public unsafe OutputCategoryLikelihood(BFPP.OutputCategoryLikelihood* ocl)
		{
			this.m_ocl = ocl;
		}

		public unsafe BFPP.OutputCategoryLikelihood* GetPtr()
		{
			return this.m_ocl;
		}

		private unsafe BFPP.OutputCategoryLikelihood* m_ocl;
	}

	public class OutputWordVocabStruct
	{
		public unsafe BFPP.OutputWordVocabStruct* GetPtr()
		{
			return this.m_owvs;
		}

		private unsafe BFPP.OutputWordVocabStruct* m_owvs;

		public string word;

		public string normWord;

		public List<OutputCategoryLikelihood> arr;
	}

	public class OutputSolutionRule
	{
		public unsafe OutputSolutionRule(BFPP.OutputSolutionRule* osr)
		{
			this.m_osr = osr;
		}

		public unsafe BFPP.OutputSolutionRule* GetPtr()
		{
			return this.m_osr;
		}

		private unsafe BFPP.OutputSolutionRule* m_osr;
	}

	public class OutputSolution
	{
		public unsafe OutputSolution(BFPP.OutputSolution* os)
		{
			this.m_os = os;
		}

		public unsafe BFPP.OutputSolution* GetPtr()
		{
			return this.m_os;
		}

		private unsafe BFPP.OutputSolution* m_os;
	}

	public class OutputPatternSolutionStruct
	{
		public List<OutputSolution> Solutions;

		public string SoughtCat;

		public string RootCat;

		public uint NodeIndexInGroup;

		public uint Weight;

		public bool Stop;

		public string MatchedString;
	}
	public class OutputPatternPhraseLocaleGuessStruct
	{
		public List<OutputSolution> Solutions;

		public string Phrase;
	}

	public class OutputPatternLocaleGuessStruct
	{
		public List<OutputPatternPhraseLocaleGuessStruct> Phrases;

		public string SoughtCat;

		public string RootCat;

		public uint NodeIndexInGroup;

		public Enum Like;

		public double Score;

		public bool Stop;
	}

	public class OutputEntitySolutionStruct
	{
		public string Entity;

		public List<OutputPatternSolutionStruct> Patterns;

		public uint Score;
	}

	public class OutputTokenPair
	{
		public string Token;

		public string Substring;
	}
	public class KnownWord
	{
		public string Word;

		public bool Found;

		public string Transform;
	}

	public class OutputPhraseTransform
	{
		/// <summary>
		/// The ruleIndex argument is stored in Rule.
		/// </summary>
		public OutputPhraseTransform(string @in, string @out, double score, uint ruleIndex, [MarshalAs(UnmanagedType.U1)] bool skipped)
		{
			this.In = @in;
			this.Out = @out;
			this.Score = score;
			this.Rule = ruleIndex;
			this.Skipped = skipped;
		}

		public string In;

		public string Out;

		public double Score;

		public uint Rule;

		public bool Skipped;
	}

	public class OutputWordTransform
	{
		public OutputWordTransform(string w, string t)
		{
			this.Word = w;
			this.Transform = t;
		}

		public string Word;

		public string Transform;
	}

	public class OutputMatchScoreThresholdStruct
	{
		public OutputMatchScoreThresholdStruct(uint r, string u, double s, [MarshalAs(UnmanagedType.U1)] bool p)
		{
			this.rule = r;
			this.unencoded = u;
			this.score = s;
			this.passed = p;
		}

		public uint rule;

		public string unencoded;

		public double score;

		public bool passed;
	}

	public class OutputMatchcodeStringPair
	{
		/// <summary>
		/// The parameter order (rule, unencoded, encoded, isDuplicate, score, passed) differs from
		/// the field order, so positional calls must follow the parameters.
		/// </summary>
		public OutputMatchcodeStringPair(uint r, string u, string e, [MarshalAs(UnmanagedType.U1)] bool i, double s, [MarshalAs(UnmanagedType.U1)] bool p)
		{
			this.rule = r;
			this.unencoded = u;
			this.encoded = e;
			this.isDuplicate = i;
			this.passed = p;
			this.score = s;
		}

		public uint rule;

		public string unencoded;

		public string encoded;

		public bool isDuplicate;

		public bool passed;

		public double score;
	}

	public class OutputNgram
	{
		/// <summary>
		/// The arguments map as p to FirstPos, f to Frequency and w to Weight.
		/// </summary>
		public OutputNgram(string n, uint p, uint f, uint w)
		{
			this.Ngram = n;
			this.FirstPos = p;
			this.Frequency = f;
			this.Weight = w;
		}

		public string Ngram;

		public uint FirstPos;

		public uint Frequency;

		public uint Weight;
	}

	/// <summary>
	/// Each subclass wraps a native output pointer that is really a GCHandle, which Destroy frees,
	/// together with the DefNode that made it; equality compares the output pointers.
	/// </summary>
	public abstract class Output
	{
		public unsafe Output(BFPP.Output* pOutput, DefNode pNode)
		{
			this.m_pOutput = pOutput;
			this.m_pNode = pNode;
		}

		public unsafe Output()
		{
			this.m_pOutput = null;
			this.m_pNode = null;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool Equals(object obj)
		{
			bool result;
			if (obj == null || !obj.GetType().Equals(base.GetType()))
			{
				result = false;
			}
			else
			{
				result = (this.m_pOutput == ((Output)obj).m_pOutput);
			}
			return result;
		}

		public virtual void AppendToReport(StreamWriter fs)
		{
			// Without an override the report gets an empty element named after the runtime type,
			// e.g. a subclass named Foo writes "<Foo/>".
			fs.WriteLine("<" + base.GetType().Name + "/>");
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool Valid()
		{
			return this.m_pOutput != null;
		}

		public Type GetNodeType()
		{
			// An Output built with the parameterless constructor has no node, so this call throws
			// NullReferenceException.
			return this.m_pNode.GetType();
		}

		public unsafe void Destroy()
		{
			if (this.m_pOutput != null)
			{
				// The handle is freed and the pointer nulled, so a second call does nothing and
				// Valid returns false from then on.
				GCHandle.FromIntPtr((IntPtr)this.m_pOutput).Free();
				this.m_pOutput = null;
			}
		}

		protected unsafe BFPP.Output* m_pOutput;

		protected DefNode m_pNode;
	}

	public partial class OutputNodeMultiStrings : Output
	{
		public override void AppendToReport(StreamWriter fs)
		{
			// Example: if Result gives "a" and "b", four lines are written: the opening tag, "a",
			// "b" and the closing tag, all named after the runtime type.
			fs.WriteLine("<" + base.GetType().Name + ">");
			StringCollection stringCollection = this.Result();
			
			for (int i = 0; i < stringCollection.Count; i++)
			{
				string value = stringCollection[i];
				fs.WriteLine(value);
			}
			fs.WriteLine("</" + base.GetType().Name + ">");
		}
	}

	public class OutputSpellerQuery
	{
		public OutputSpellerQuery(string o, double p, double s)
		{
			this.Out = o;
			this.Prewt = p;
			this.Score = s;
		}

		public string Out;

		public double Prewt;

		public double Score;
	}

	/// <summary>
	/// Type is a resource key from 8 to 13, ShortFile is the bare file name, and Name and LocaleISO
	/// come from the library header's "name" and "locale" entries.
	/// </summary>
	public class VaultFile
	{
		public override string ToString()
		{
			return this.Name;
		}

		public string Name;

		public string Path;

		public int Type;

		public string ShortFile;

		public string LocaleISO;
	}

	public partial class Vault
	{
		/// <summary>
		/// The first call creates the single instance; OnChanged also creates it if needed, so
		/// either path can come first.
		/// </summary>
		public static Vault Instance()
		{
			if (Vault.instance == null)
			{
				Vault.instance = new Vault();
			}
			return Vault.instance;
		}

		/// <summary>
		/// The constructor creates the static mutex and hooks the worker; the six caches stay null
		/// until Refresh or one of the Get* calls fills them.
		/// </summary>
		private unsafe Vault()
		{
			this.pVault = null;
			this.fsw = null;
			Vault.mut = new Mutex();
			this.lastnotified = new Dictionary<string, DateTime>();
			this.ChangedEventEnabled = true;
			this.monitorthread = new BackgroundWorker();
			this.monitorthread.DoWork += this.monitorthread_DoWork;
		}

		public List<VaultFile> GetChopTables(Locale locale, VaultFileFilter vff)
		{
			// Each Get* method rescans its folder before filtering, so the result reflects the
			// disk at call time.
			this.GetQKBFiles(8, ref this.chopTablesCache);
			return this.FilterLocale(this.chopTablesCache, locale, vff);
		}

		public List<VaultFile> GetRegexlibs(Locale locale, VaultFileFilter vff)
		{
			this.GetQKBFiles(11, ref this.regexlibsCache);
			return this.FilterLocale(this.regexlibsCache, locale, vff);
		}

		public List<VaultFile> GetGrammars(Locale locale, VaultFileFilter vff)
		{
			this.GetQKBFiles(9, ref this.grammarsCache);
			return this.FilterLocale(this.grammarsCache, locale, vff);
		}

		public List<VaultFile> GetPhonetx(Locale locale, VaultFileFilter vff)
		{
			this.GetQKBFiles(10, ref this.phonetxCache);
			return this.FilterLocale(this.phonetxCache, locale, vff);
		}

		public List<VaultFile> GetSchemes(Locale locale, VaultFileFilter vff)
		{
			this.GetQKBFiles(12, ref this.schemesCache);
			return this.FilterLocale(this.schemesCache, locale, vff);
		}

		public List<VaultFile> GetVocabs(Locale locale, VaultFileFilter vff)
		{
			this.GetQKBFiles(13, ref this.vocabsCache);
			return this.FilterLocale(this.vocabsCache, locale, vff);
		}

		public List<VaultFile> FilterLocale(List<VaultFile> fileList, Locale locale, VaultFileFilter vff)
		{
			List<VaultFile> result;
			// NoFilter returns the cache list object itself, not a copy; a filter value other than
			// LocaleOnly and LocaleUp yields an empty list.
			if (vff == VaultFileFilter.NoFilter)
			{
				result = fileList;
			}
			else
			{
				List<VaultFile> list = new List<VaultFile>();
				foreach (VaultFile vaultFile in fileList)
				{
					string localeISO = vaultFile.LocaleISO;
					if (vff == VaultFileFilter.LocaleOnly)
					{
						// LocaleOnly needs an exact, case-sensitive match of ISO names, while
						// LocaleUp accepts any locale that InLibraryLocales accepts.
						if (locale.GetISOName() == localeISO)
						{
							list.Add(vaultFile);
						}
					}
					else if (vff == VaultFileFilter.LocaleUp && locale.InLibraryLocales(localeISO))
					{
						list.Add(vaultFile);
					}
				}
				result = list;
			}
			return result;
		}

		public void Refresh()
		{
			// Each folder's list is swapped under the mutex separately, so a reader between two
			// swaps can see some caches refreshed and others not.
			this.GetQKBFiles(8, ref this.chopTablesCache);
			this.GetQKBFiles(9, ref this.grammarsCache);
			this.GetQKBFiles(13, ref this.vocabsCache);
			this.GetQKBFiles(11, ref this.regexlibsCache);
			this.GetQKBFiles(10, ref this.phonetxCache);
			this.GetQKBFiles(12, ref this.schemesCache);
		}

		/// <summary>
		/// Return codes: 0 means found, with description set to the file's Name; 1 means an empty
		/// filename; 2 means a type outside 8 to 13; 3 means not found. On any code but 0,
		/// description stays empty.
		/// </summary>
		public int GetFileDescription(int type, string filename, ref string description)
		{
			description = string.Empty;
			int result;
			if (filename.Length == 0)
			{
				result = 1;
			}
			else
			{
				Vault.mut.WaitOne();
				List<VaultFile> list;
				if (type == 8)
				{
					list = this.chopTablesCache;
				}
				else if (type == 9)
				{
					list = this.grammarsCache;
				}
				else if (type == 10)
				{
					list = this.phonetxCache;
				}
				else if (type == 11)
				{
					list = this.regexlibsCache;
				}
				else if (type == 12)
				{
					list = this.schemesCache;
				}
				else if (type == 13)
				{
					list = this.vocabsCache;
				}
				else
				{
					// Every exit taken after WaitOne releases the mutex; a new return path must do
					// the same, or other threads wait forever.
					Vault.mut.ReleaseMutex();
					return 2;
				}
				foreach (VaultFile vaultFile in list)
				{
					// File names are compared in lower case, so "City.GMR" matches "city.gmr" in
					// the cache.
					if (vaultFile.ShortFile.ToLower() == filename.ToLower())
					{
						description = vaultFile.Name;
						Vault.mut.ReleaseMutex();
						return 0;
					}
				}
				Vault.mut.ReleaseMutex();
				result = 3;
			}
			return result;
		}

		/// <summary>
		/// The type comes from the first ending found anywhere in the name, tested in the order
		/// .chp, .gmr, .vcb, .rgx, .phx, .sch, and the test is case-sensitive; e.g. "city.gmr"
		/// gives 9. A name with none of them returns 4 and sets description to "Unknown type".
		/// </summary>
		public int GetFileDescription(string filename, ref string description)
		{
			description = string.Empty;
			int type;
			if (filename.Contains(".chp"))
			{
				type = 8;
			}
			else if (filename.Contains(".gmr"))
			{
				type = 9;
			}
			else if (filename.Contains(".vcb"))
			{
				type = 13;
			}
			else if (filename.Contains(".rgx"))
			{
				type = 11;
			}
			else if (filename.Contains(".phx"))
			{
				type = 10;
			}
			else
			{
				if (!filename.Contains(".sch"))
				{
					description = "Unknown type";
					return 4;
				}
				type = 12;
			}
			return this.GetFileDescription(type, filename, ref description);
		}

		/// <summary>
		/// Type detection matches GetFileDescription, but an unknown ending returns 1, the same as
		/// an empty name; only on 0 are both path and vaultName set.
		/// </summary>
		public int GetInfoFromShortFilename(string shortfile, ref string path, ref string vaultName)
		{
			path = string.Empty;
			vaultName = string.Empty;
			int result;
			if (shortfile.Length == 0)
			{
				result = 1;
			}
			else
			{
				int type;
				if (shortfile.Contains(".chp"))
				{
					type = 8;
				}
				else if (shortfile.Contains(".gmr"))
				{
					type = 9;
				}
				else if (shortfile.Contains(".vcb"))
				{
					type = 13;
				}
				else if (shortfile.Contains(".rgx"))
				{
					type = 11;
				}
				else if (shortfile.Contains(".phx"))
				{
					type = 10;
				}
				else
				{
					if (!shortfile.Contains(".sch"))
					{
						return 1;
					}
					type = 12;
				}
				Vault.mut.WaitOne();
				List<VaultFile> list;
				if (type == 8)
				{
					list = this.chopTablesCache;
				}
				else if (type == 9)
				{
					list = this.grammarsCache;
				}
				else if (type == 10)
				{
					list = this.phonetxCache;
				}
				else if (type == 11)
				{
					list = this.regexlibsCache;
				}
				else if (type == 12)
				{
					list = this.schemesCache;
				}
				else if (type == 13)
				{
					list = this.vocabsCache;
				}
				else
				{
					Vault.mut.ReleaseMutex();
					return 2;
				}
				foreach (VaultFile vaultFile in list)
				{
					if (vaultFile.ShortFile.ToLower() == shortfile.ToLower())
					{
						path = vaultFile.Path;
						vaultName = vaultFile.Name;
						Vault.mut.ReleaseMutex();
						return 0;
					}
				}
				Vault.mut.ReleaseMutex();
				result = 3;
			}
			return result;
		}

		public static void OnChanged(object o, FileSystemEventArgs e)
		{
			if (Vault.instance == null)
			{
				Vault.instance = new Vault();
			}
			Vault vault = Vault.instance;
			// While ChangedEventEnabled is false, watcher events are dropped and the caches are
			// not refreshed for them.
			if (vault.ChangedEventEnabled)
			{
				if (!vault.monitorthread.IsBusy)
				{
					// Events that arrive while the worker is busy are dropped, not queued; the
					// catch covers the worker turning busy between the IsBusy check and
					// RunWorkerAsync, which throws InvalidOperationException in that case.
					try
					{
						vault.monitorthread.RunWorkerAsync(e);
					}
					catch (InvalidOperationException)
					{
					}
				}
			}
		}

		public static void OnRenamed(object o, RenamedEventArgs e)
		{
			// Example: OldFullPath "root\vocab\a.vcb" with OldName "vocab\a.vcb" gives directory
			// "root\", so the forwarded event carries the old path, not the new one.
			string directory = e.OldFullPath.Replace(e.OldName, string.Empty);
			FileSystemEventArgs e2 = new FileSystemEventArgs(e.ChangeType, directory, e.OldName);
			Vault.OnChanged(o, e2);
		}

		/// <summary>
		/// These two arrays are parallel, and index plus 8 is the resource key: chopinfo/.chp is 8
		/// and vocab/.vcb is 13, matching the Get*ResourceKey methods. Reordering either array
		/// breaks GetQKBFiles, Folder and the monitor.
		/// </summary>
		private static string[] folders = { "chopinfo", "grammar", "phonetx", "regexlib", "scheme", "vocab" };

		private static string[] endings = { ".chp", ".gmr", ".phx", ".rgx", ".sch", ".vcb" };

		public void Create(string qkbpath, string workingpath)
		{
			// Any earlier watcher is disposed first; the new one covers subfolders, and Refresh
			// runs last so the caches reflect the new path.
			this.Release();
			this.qkbpath = qkbpath;
			this.fsw = new FileSystemWatcher(qkbpath);
			this.fsw.IncludeSubdirectories = true;
			this.fsw.Changed += Vault.OnChanged;
			this.fsw.Created += Vault.OnChanged;
			this.fsw.Deleted += Vault.OnChanged;
			this.fsw.Renamed += Vault.OnRenamed;
			this.fsw.EnableRaisingEvents = true;
			this.Refresh();
		}

		public void Release()
		{
			// The caches are not cleared here; the next Refresh empties them, because qkbpath is
			// then empty.
			if (this.fsw != null)
			{
				this.fsw.Dispose();
				this.fsw = null;
			}
			this.qkbpath = string.Empty;
		}

		public int GetLibChopResourceKey() { return 8; }

		public int GetPatternResourceKey() { return 9; }

		public int GetLibPhoneticsResourceKey() { return 10; }

		public int GetLibRegexResourceKey() { return 11; }

		public int GetLibSchemeResourceKey() { return 12; }

		public int GetLibVocabResourceKey() { return 13; }

		// The QKB subfolder of the library files with the ending of file; empty for another file.
		public static string Folder(string file)
		{
			// Example: "Main.VCB" gives ".vcb", index 5, folder "vocab"; "notes.txt" gives an
			// empty string.
			int i = Array.IndexOf(Vault.endings, System.IO.Path.GetExtension(file).ToLower());
			return i < 0 ? string.Empty : Vault.folders[i];
		}

		public static LibraryType LibraryTypeOf(string file)
		{
			// A known ending gives a value from 0 to 5; any other file gives an empty folder,
			// IndexOf returns -1, and the cast yields LibraryType -1.
			return (LibraryType)Array.IndexOf(Vault.folders, Vault.Folder(file));
		}

		private void GetQKBFiles(int type, ref List<VaultFile> cache)
		{
			List<VaultFile> files = new List<VaultFile>();
			// A type outside 8 to 13 indexes past the arrays and throws; only the top level of the
			// folder is searched, for files with the matching ending.
			string folder = System.IO.Path.Combine(this.qkbpath, Vault.folders[type - 8]);
			if (this.qkbpath.Length > 0 && Directory.Exists(folder))
			{
				foreach (string path in Directory.GetFiles(folder, "*" + Vault.endings[type - 8]))
				{
					// Every header must hold "name" and "locale", or the lookup throws
					// KeyNotFoundException before the swap below, leaving the cache as it was.
					Dictionary<string, string> header = BFPP.Engine.ReadLibrary(path, null);
					VaultFile vf = new VaultFile();
					vf.Name = header["name"];
					vf.Path = path;
					vf.Type = type;
					vf.ShortFile = System.IO.Path.GetFileName(path);
					vf.LocaleISO = header["locale"];
					files.Add(vf);
				}
			}
			// The list is built outside the lock and swapped in under it, so a reader sees either
			// the whole old list or the whole new one.
			Vault.mut.WaitOne();
			cache = files;
			Vault.mut.ReleaseMutex();
		}

		public void GetFileDetails(VaultFile vfi, ref string ctime, ref string mtime, ref string desc, ref string author)
		{
			// the times are seconds since 1970 (UTC), as the Files view reads them (DFHelpers.SecondsToDateTime)
			ctime = ((long)(File.GetCreationTimeUtc(vfi.Path) - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds).ToString();
			mtime = ((long)(File.GetLastWriteTimeUtc(vfi.Path) - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds).ToString();
			// The header must hold "name" and "author" entries, or the lookup throws.
			Dictionary<string, string> header = BFPP.Engine.ReadLibrary(vfi.Path, null);
			desc = header["name"];
			author = header["author"];
		}

		// Tells the Changed subscribers of a library file that changed, once a second at most for each file.
		private void monitorthread_DoWork(object sender, DoWorkEventArgs e)
		{
			FileSystemEventArgs args = (FileSystemEventArgs)e.Argument;
			VaultFile vf = new VaultFile();
			vf.Path = args.FullPath;
			vf.ShortFile = System.IO.Path.GetFileName(args.FullPath);
			// An unknown ending makes IndexOf return -1, so Type becomes 7 and the check below
			// drops the event.
			vf.Type = 8 + Array.IndexOf(Vault.folders, Vault.Folder(vf.ShortFile));
			DateTime last;
			DateTime now = DateTime.Now;
			// Example: events for one path at 10.0 s and 10.6 s: the second returns early, and one
			// at 11.2 s passes, since only handled events update the timestamp.
			if (vf.Type < 8 || (this.lastnotified.TryGetValue(vf.Path, out last) && (now - last).TotalSeconds < 1.0))
			{
				return;
			}
			this.lastnotified[vf.Path] = now;
			this.Refresh();
			// Name is looked up in the freshly refreshed cache; for a deleted file there is no
			// entry, so Name stays empty.
			this.GetFileDescription(vf.Type, vf.ShortFile, ref vf.Name);
			if (this.Changed != null)
			{
				// Subscribers run on the worker thread and get the file, the change type and the
				// time of handling.
				this.Changed(vf, args.ChangeType, now);
			}
		}

		private string qkbpath = string.Empty;

		private unsafe VaultInstance* pVault;

		public BackgroundWorker monitorthread;

		private static Mutex mut;

		private FileSystemWatcher fsw;

		/// <summary>
		/// Keyed by full path; used only by monitorthread_DoWork, and only one worker run happens
		/// at a time.
		/// </summary>
		private Dictionary<string, DateTime> lastnotified;

		private static Vault instance = null;

		private List<VaultFile> chopTablesCache;

		private List<VaultFile> regexlibsCache;

		private List<VaultFile> grammarsCache;

		private List<VaultFile> phonetxCache;

		private List<VaultFile> schemesCache;

		private List<VaultFile> vocabsCache;

		public VaultFileEventHandler Changed;

		public bool ChangedEventEnabled;
	}

	/// <summary>
	/// Each setting is held as text in the native record, and empty text stands for the default.
	/// </summary>
	public class ParameterParseOptimization
	{
		public unsafe ParameterParseOptimization(BFPP.ParameterParseOptimization* ppo)
		{
			this.m_ppo = ppo;
		}

		public unsafe BFPP.ParameterParseOptimization* GetPtr()
		{
			return this.m_ppo;
		}

		/// <summary>
		/// GetLevels falls back to MIN_LEVELS when no value is stored.
		/// </summary>
		public static uint MIN_LEVELS = 5U;

		public static uint MAX_LEVELS = 10U;

		private unsafe BFPP.ParameterParseOptimization* m_ppo;

		private unsafe BFPP.ParameterParseOptimizationData Data()
		{
			return BFPP.Native.From<BFPP.ParameterParseOptimizationData>(this.m_ppo);
		}

		public ResourceLimit GetResources()
		{
			string resources = this.Data().Resources;
			// The text is an enum member name, as ToString writes it; empty text gives
			// PARSE_RESOURCE_LIMIT_MEDIUM, and unknown text makes Enum.Parse throw
			// ArgumentException.
			return resources.Length == 0 ? ResourceLimit.PARSE_RESOURCE_LIMIT_MEDIUM : (ResourceLimit)Enum.Parse(typeof(ResourceLimit), resources);
		}

		public void SetResources(ResourceLimit resourceLimit)
		{
			this.Data().Resources = resourceLimit.ToString();
			this.Data().Write();
		}

		public uint GetLevels()
		{
			string levels = this.Data().Levels;
			// Example: "" gives 5 and "7" gives 7; text that is not a number makes uint.Parse
			// throw FormatException.
			return levels.Length == 0 ? ParameterParseOptimization.MIN_LEVELS : uint.Parse(levels);
		}

		public void SetLevels(uint scoreLevel)
		{
			// The value is stored as its decimal text and written at once.
			this.Data().Levels = scoreLevel.ToString();
			this.Data().Write();
		}

		public InputLength GetInputLength()
		{
			string length = this.Data().InputLength;
			return length.Length == 0 ? InputLength.PARSE_INPUT_LENGTH_AUTO : (InputLength)Enum.Parse(typeof(InputLength), length);
		}

		public void SetInputLength(InputLength inputLength)
		{
			this.Data().InputLength = inputLength.ToString();
			this.Data().Write();
		}
	}

	public class ParameterEntityTriple
	{
		public unsafe ParameterEntityTriple(BFPP.ParameterEntityTriple* pet)
		{
			this.m_pet = pet;
		}

		public unsafe BFPP.ParameterEntityTriple* GetPtr()
		{
			return this.m_pet;
		}

		private unsafe BFPP.ParameterEntityTriple* m_pet;

		private unsafe BFPP.ParameterEntityTripleData Data()
		{
			return BFPP.Native.From<BFPP.ParameterEntityTripleData>(this.m_pet);
		}

		public string GetName()
		{
			return this.Data().Name;
		}

		public string GetDescription()
		{
			return this.Data().Description;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool GetDefault()
		{
			return this.Data().Default;
		}

		/// <summary>
		/// All three fields change before the owner record, which holds every triple, is written
		/// once.
		/// </summary>
		public void Set(string name, string description, [MarshalAs(UnmanagedType.U1)] bool isDefault)
		{
			BFPP.ParameterEntityTripleData data = this.Data();
			data.Name = name;
			data.Description = description;
			data.Default = isDefault;
			data.Owner.Write();
		}
	}

	public class ParameterEntityValues
	{
		public unsafe ParameterEntityValues(BFPP.ParameterEntityValues* pev)
		{
			this.m_pev = pev;
		}

		public unsafe BFPP.ParameterEntityValues* GetPtr()
		{
			return this.m_pev;
		}

		private unsafe BFPP.ParameterEntityValues* m_pev;

		private unsafe BFPP.ParameterEntityValuesData Data()
		{
			return BFPP.Native.From<BFPP.ParameterEntityValuesData>(this.m_pev);
		}

		public unsafe List<ParameterEntityTriple> GetList()
		{
			List<ParameterEntityTriple> list = new List<ParameterEntityTriple>();
			foreach (BFPP.ParameterEntityTripleData t in this.Data().Triples)
			{
				// New wrappers are built on each call, in stored order.
				list.Add(new ParameterEntityTriple((BFPP.ParameterEntityTriple*)t.Ptr()));
			}
			return list;
		}

		// The new triple is written with the others when it is Set.
		public unsafe ParameterEntityTriple Add()
		{
			BFPP.ParameterEntityTripleData t = new BFPP.ParameterEntityTripleData { Owner = this.Data() };
			this.Data().Triples.Add(t);
			return new ParameterEntityTriple((BFPP.ParameterEntityTriple*)t.Ptr());
		}

		public unsafe void Remove(ParameterEntityTriple gv)
		{
			// The record that gv points to is removed, and the owner is written at once.
			this.Data().Triples.Remove(BFPP.Native.From<BFPP.ParameterEntityTripleData>(gv.GetPtr()));
			this.Data().Write();
		}
	}

	public class CategoryLikelihood
	{
		public unsafe CategoryLikelihood(BFPP.CategoryLikelihood* cl)
		{
			this.m_cl = cl;
		}

		public unsafe BFPP.CategoryLikelihood* GetPtr()
		{
			return this.m_cl;
		}

		private unsafe BFPP.CategoryLikelihood* m_cl;
	}

	public class CategoryMaxWords
	{
		public CategoryMaxWords(string category, uint maxwords)
		{
			this.m_category = category;
			this.m_maxwords = maxwords;
		}

		public string GetCategory()
		{
			return this.m_category;
		}

		public void SetCategory(string category)
		{
			this.m_category = category;
		}

		public uint GetMaxWords()
		{
			return this.m_maxwords;
		}

		public void SetMaxWords(uint maxwords)
		{
			this.m_maxwords = maxwords;
		}

		private string m_category;

		private uint m_maxwords;
	}

	public class NoSolutionTokenMapStruct
	{
		public NoSolutionTokenMapStruct(string t, List<CategoryMaxWords> a)
		{
			this.token = t;
			// The list is stored by reference, so GetArray returns the caller's list itself.
			this.arr = a;
		}

		public string GetToken()
		{
			return this.token;
		}

		public List<CategoryMaxWords> GetArray()
		{
			return this.arr;
		}

		private string token;

		private List<CategoryMaxWords> arr;
	}

	public class TokenMapStruct
	{
		public TokenMapStruct(string t, StringCollection a)
		{
			this.token = t;
			this.arr = a;
		}

		public string GetToken()
		{
			return this.token;
		}

		public StringCollection GetArray()
		{
			return this.arr;
		}

		private string token;

		private StringCollection arr;
	}

	/// <summary>
	/// Only Start and End can change here; Low and High are read-only through this class.
	/// </summary>
	public class StartEndPair
	{
		public unsafe StartEndPair(BFPP.StartEndPair* sep)
		{
			this.m_sep = sep;
		}

		public unsafe BFPP.StartEndPair* GetPtr()
		{
			return this.m_sep;
		}

		private unsafe BFPP.StartEndPair* m_sep;

		private unsafe BFPP.StartEndPairData Data()
		{
			return BFPP.Native.From<BFPP.StartEndPairData>(this.m_sep);
		}

		public uint GetLow()
		{
			return this.Data().Low;
		}

		public uint GetHigh()
		{
			return this.Data().High;
		}

		public uint GetStart()
		{
			return this.Data().Start;
		}

		public uint GetEnd()
		{
			return this.Data().End;
		}

		public void Set(uint start, uint end)
		{
			this.Data().Start = start;
			this.Data().End = end;
			this.Data().Write();
		}
	}

	public class CategoryValue
	{
		public CategoryValue(string cat, string val)
		{
			this.Category = cat;
			this.Value = val;
		}

		public string Category;

		public string Value;
	}

	public class NodeSpellerPassParams
	{
		public unsafe NodeSpellerPassParams(BFPP.NodeSpellerPassParams* stl)
		{
			this.FromSTL(stl);
		}

		public NodeSpellerPassParams()
		{
		}

		/// <summary>
		/// Native layout: flags sit at bytes 0, 1 and 3 to 7, and any nonzero byte reads as true;
		/// byte 2 is not read. Costs and the threshold are doubles from offset 8 to 96 in 8-byte
		/// steps, and maxStates is 32 bits at 104.
		/// </summary>
		public unsafe void FromSTL(BFPP.NodeSpellerPassParams* stl)
		{
			this.doInsertion = (*(byte*)stl != 0);
			this.doDeletion = (*((byte*)stl + 1) != 0);
			this.doWhitespaceInsertion = (*((byte*)stl + 3) != 0);
			this.doWhitespaceInsertionCompound = (*((byte*)stl + 4) != 0);
			this.doTransposition = (*((byte*)stl + 5) != 0);
			this.doReplacement = (*((byte*)stl + 6) != 0);
			this.doPhonetics = (*((byte*)stl + 7) != 0);
			this.insertCost = *(double*)((byte*)stl + 8);
			this.deleteCost = *(double*)((byte*)stl + 16);
			this.identityCost = *(double*)((byte*)stl + 24);
			this.identitySpellCost = *(double*)((byte*)stl + 32);
			this.identityPhonCost = *(double*)((byte*)stl + 40);
			this.whitespaceCost = *(double*)((byte*)stl + 48);
			this.whitespaceCompoundCost = *(double*)((byte*)stl + 56);
			this.transposeCost = *(double*)((byte*)stl + 64);
			this.replaceCost = *(double*)((byte*)stl + 72);
			this.firstUpperCost = *(double*)((byte*)stl + 80);
			this.lowerCost = *(double*)((byte*)stl + 88);
			this.threshold = *(double*)((byte*)stl + 96);
			// The value is read as int and cast, so the bits are kept: -1 in the record becomes
			// 4294967295.
			this.maxStates = (uint)(*(int*)((byte*)stl + 104));
		}

		/// <summary>
		/// The offsets mirror FromSTL, so a round trip keeps every value; true is written as 1,
		/// false as 0, and byte 2 is left untouched. Changing an offset means changing it in both
		/// methods.
		/// </summary>
		public unsafe void ToSTL(BFPP.NodeSpellerPassParams* stl)
		{
			*(byte*)stl = (byte)(this.doInsertion ? 1 : 0);
			*((byte*)stl + 1) = (byte)(this.doDeletion ? 1 : 0);
			*((byte*)stl + 3) = (byte)(this.doWhitespaceInsertion ? 1 : 0);
			*((byte*)stl + 4) = (byte)(this.doWhitespaceInsertionCompound ? 1 : 0);
			*((byte*)stl + 5) = (byte)(this.doTransposition ? 1 : 0);
			*((byte*)stl + 6) = (byte)(this.doReplacement ? 1 : 0);
			*((byte*)stl + 7) = (byte)(this.doPhonetics ? 1 : 0);
			*(double*)((byte*)stl + 8) = this.insertCost;
			*(double*)((byte*)stl + 16) = this.deleteCost;
			*(double*)((byte*)stl + 24) = this.identityCost;
			*(double*)((byte*)stl + 32) = this.identitySpellCost;
			*(double*)((byte*)stl + 40) = this.identityPhonCost;
			*(double*)((byte*)stl + 48) = this.whitespaceCost;
			*(double*)((byte*)stl + 56) = this.whitespaceCompoundCost;
			*(double*)((byte*)stl + 64) = this.transposeCost;
			*(double*)((byte*)stl + 72) = this.replaceCost;
			*(double*)((byte*)stl + 80) = this.firstUpperCost;
			*(double*)((byte*)stl + 88) = this.lowerCost;
			*(double*)((byte*)stl + 96) = this.threshold;
			*(int*)((byte*)stl + 104) = (int)this.maxStates;
		}

		public bool doInsertion;

		public bool doDeletion;

		public bool doWhitespaceInsertion;

		public bool doWhitespaceInsertionCompound;

		public bool doTransposition;

		public bool doReplacement;

		public bool doPhonetics;

		public double insertCost;

		public double deleteCost;

		public double identityCost;

		public double identitySpellCost;

		public double identityPhonCost;

		public double whitespaceCost;

		public double whitespaceCompoundCost;

		public double transposeCost;

		public double replaceCost;

		public double firstUpperCost;

		public double lowerCost;

		public double threshold;

		public uint maxStates;
	}
}
