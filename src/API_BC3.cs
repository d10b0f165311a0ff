/*
 * Holds a JSON Schema document as a tree of plain property-bag classes nested inside API_BC3, with
 * no methods, attributes or checks of their own. Rootobject is the entry point. Its definitions
 * member is a Definitions object with one typed property per named definition, and its oneOf lists
 * references into them. Each definition class holds the schema keywords it uses, such as title,
 * type, properties, required, allOf and anyOf, so the tree copies the document's nesting level by
 * level. Links between definitions are stored only as _ref strings, never as object references, so
 * following one means finding the named Definitions member by hand.
 */
using System;

namespace UtilNET
{
	/// <summary>
	/// API_BC3 has no access modifier, so it is internal: its public nested classes can be used
	/// only inside this assembly. Nested names take precedence over same-named types imported by
	/// using System. Inside this class an unqualified Type or Version therefore means the nested
	/// class below, and the framework types must be written as System.Type and System.Version.
	/// </summary>
	class API_BC3
	{
		/// <summary>
		/// Top of the tree; every other class is reached from here through definitions. All six
		/// members are reference types, so any that is never set stays null, and callers must
		/// null-check definitions before reaching into it.
		/// </summary>
		public class Rootobject
		{
			public string schema { get; set; }
			public string id { get; set; }
			public string title { get; set; }
			public string description { get; set; }
			public Definitions definitions { get; set; }
			/// <summary>
			/// Each Oneof entry carries only a _ref string. The array is null, not empty, when it
			/// has never been set.
			/// </summary>
			public Oneof[] oneOf { get; set; }
		}

		/// <summary>
		/// Has one property per named definition, so adding a definition means adding both a class
		/// and a property here; a definition with no matching property has nowhere to land. The
		/// members do not refer to one another except through the _ref strings inside them.
		/// </summary>
		public class Definitions
		{
			public Enumtype enumType { get; set; }
			public Enumpayloadformat enumPayLoadFormat { get; set; }
			public Enumcompressionalgorithm enumCompressionAlgorithm { get; set; }
			public Enumculture enumCulture { get; set; }
			public Enumcultureindex enumCultureIndex { get; set; }
			public Enumasyncstatus enumAsyncStatus { get; set; }
			public Culture culture { get; set; }
			public Basevalue baseValue { get; set; }
			public Value value { get; set; }
			public Numericalvalue numericalValue { get; set; }
			public Booleanvalue booleanValue { get; set; }
			public Datevalue dateValue { get; set; }
			public Integervalue integerValue { get; set; }
			public Multiculturevalue multicultureValue { get; set; }
			public Textvalue textValue { get; set; }
			public Isnullvalue isNullValue { get; set; }
			public Singletextvalue singleTextValue { get; set; }
			public Textvaluenotnull textValueNotNull { get; set; }
			public Basepayload basePayLoad { get; set; }
			public Bc3payload bc3PayLoad { get; set; }
			public Databasegroup databaseGroup { get; set; }
			public Database database { get; set; }
			public Extendeddatabase extendedDatabase { get; set; }
			public Globalparameters globalParameters { get; set; }
			public Baseglobalparameterproperty baseGlobalParameterProperty { get; set; }
			public Globalparameterproperty globalParameterProperty { get; set; }
			public Numericalglobalparameterproperty numericalGlobalParameterProperty { get; set; }
			public Booleanglobalparemterproperty booleanGlobalParemterProperty { get; set; }
			public Textglobalparameterproperty textGlobalParameterProperty { get; set; }
			public Dateglobalparameterproperty dateGlobalParameterProperty { get; set; }
			public Baseglobalparametervalue baseGlobalParameterValue { get; set; }
			public Globalparametrevalue globalParametreValue { get; set; }
			public Numericalglobalparametervalue numericalGlobalParameterValue { get; set; }
			public Booleanglobalparametervalue booleanGlobalParameterValue { get; set; }
			public Dateglobalparametervalue dateGlobalParameterValue { get; set; }
			public Textglobalparametervalue textGlobalParameterValue { get; set; }
			public Asynctask asyncTask { get; set; }
			public Asyncstatus asyncStatus { get; set; }
			public Endpointgetdabasesgroupsresponse endpointGetDabasesGroupsResponse { get; set; }
			public Endpointgetdatabasesrequest endpointGetDatabasesRequest { get; set; }
			public Endpointgetdabasesresponse endpointGetDabasesResponse { get; set; }
			public Endpointglobalparametersrequest endpointGlobalParametersRequest { get; set; }
			public Endpointglobalparametersresponse endpointGlobalParametersResponse { get; set; }
			public Endpointadaptaasyncrequest endpointAdaptaAsyncRequest { get; set; }
			public Endpointadaptaasyncresponse endpointAdaptaAsyncResponse { get; set; }
			public Endpointadaptaasyncstatusresponse endpointAdaptaAsyncStatusResponse { get; set; }
			public Endpointgetadaptaresponse endpointGetAdaptaResponse { get; set; }
			/// <summary>
			/// Typed as Status7, not Status. Status and Status1 to Status6 are separate small
			/// classes holding a reference, while Status7 is the full object definition with
			/// returncode and messages.
			/// </summary>
			public Status7 status { get; set; }
			/// <summary>
			/// Message is the full object definition. Message1 is a different class, the inner
			/// message member of Properties38.
			/// </summary>
			public Message message { get; set; }
		}

		/// <summary>
		/// Enumtype, Enumpayloadformat, Enumcompressionalgorithm, Enumculture and Enumasyncstatus
		/// have the same three members but are distinct types, so one cannot be assigned to another
		/// without copying field by field.
		/// </summary>
		public class Enumtype
		{
			public string description { get; set; }
			public string type { get; set; }
			/// <summary>
			/// Named with an underscore because enum is a C# keyword. The allowed values are held
			/// as strings, and the array is null when never set.
			/// </summary>
			public string[] _enum { get; set; }
		}

		public class Enumpayloadformat
		{
			public string description { get; set; }
			public string type { get; set; }
			public string[] _enum { get; set; }
		}

		public class Enumcompressionalgorithm
		{
			public string description { get; set; }
			public string type { get; set; }
			public string[] _enum { get; set; }
		}

		public class Enumculture
		{
			public string description { get; set; }
			public string type { get; set; }
			public string[] _enum { get; set; }
		}

		public class Enumcultureindex
		{
			public string description { get; set; }
			public string type { get; set; }
			/// <summary>
			/// Unlike its sibling enum classes, this one holds int values, so a non-integer entry
			/// cannot be stored here.
			/// </summary>
			public int[] _enum { get; set; }
		}

		public class Enumasyncstatus
		{
			public string description { get; set; }
			public string type { get; set; }
			public string[] _enum { get; set; }
		}

		/// <summary>
		/// Uses the object-definition shape shared by Basevalue, Database, Asynctask, Asyncstatus,
		/// the endpoint classes, Status7 and Message. properties names the members, required lists
		/// the names that must be present, and additionalProperties is a plain flag.
		/// </summary>
		public class Culture
		{
			public string title { get; set; }
			public string description { get; set; }
			public string type { get; set; }
			public Properties properties { get; set; }
			/// <summary>
			/// A bool, so an unset value reads as false and cannot be told apart from an explicit
			/// false. The same holds for every additionalProperties in API_BC3, and a value of any
			/// other kind, such as a subschema object, has no member to go into.
			/// </summary>
			public bool additionalProperties { get; set; }
			/// <summary>
			/// Member names are kept as plain strings, so the compiler does not tie them to the
			/// property names of Properties; renaming a property there does not update this list.
			/// </summary>
			public string[] required { get; set; }
		}

		public class Properties
		{
			/// <summary>
			/// Culture1 is the culture member inside Culture's properties and holds only a _ref, so
			/// it is a different type from Culture itself.
			/// </summary>
			public Culture1 culture { get; set; }
			public Index index { get; set; }
		}

		public class Culture1
		{
			/// <summary>
			/// Named with an underscore because ref is a C# keyword. The value is a reference
			/// string, and no member of API_BC3 follows it to the definition it names.
			/// </summary>
			public string _ref { get; set; }
		}

		public class Index
		{
			public string description { get; set; }
			public string _ref { get; set; }
		}

		/// <summary>
		/// The value definitions that follow (Numericalvalue, Booleanvalue, Datevalue,
		/// Integervalue, Multiculturevalue, Textvalue, Isnullvalue, Singletextvalue and
		/// Textvaluenotnull) each hold an allOf. Each allOf entry pairs a _ref with a Properties
		/// class that narrows some of the cultures, stvalue and dblvalue members declared in
		/// Properties1.
		/// </summary>
		public class Basevalue
		{
			public string title { get; set; }
			public string description { get; set; }
			public string type { get; set; }
			public Properties1 properties { get; set; }
			public bool additionalProperties { get; set; }
			public string[] required { get; set; }
		}

		public class Properties1
		{
			/// <summary>
			/// Here cultures carries a description and a type, whereas the narrowing classes
			/// Cultures1 to Cultures4 hold only a bool array. Each of these is its own type.
			/// </summary>
			public Cultures cultures { get; set; }
			public Stvalue stvalue { get; set; }
			public Dblvalue dblvalue { get; set; }
		}

		public class Cultures
		{
			public string description { get; set; }
			public string type { get; set; }
		}

		public class Stvalue
		{
			public string description { get; set; }
			public string type { get; set; }
			public Items items { get; set; }
			/// <summary>
			/// An int, so an unset minItems reads as 0, the same as an explicit zero. uniqueItems
			/// likewise reads false when unset.
			/// </summary>
			public int minItems { get; set; }
			public bool uniqueItems { get; set; }
		}

		public class Items
		{
			/// <summary>
			/// Each alternative holds only a type name. Anyof and Anyof1 have the same shape but
			/// are separate classes.
			/// </summary>
			public Anyof[] anyOf { get; set; }
		}

		public class Anyof
		{
			public string type { get; set; }
		}

		public class Dblvalue
		{
			public string description { get; set; }
			public Anyof1[] anyOf { get; set; }
		}

		public class Anyof1
		{
			public string type { get; set; }
		}

		public class Value
		{
			public string description { get; set; }
			/// <summary>
			/// Each alternative here is a reference string, unlike Anyof and Anyof1, which hold a
			/// type name.
			/// </summary>
			public Anyof2[] anyOf { get; set; }
		}

		public class Anyof2
		{
			public string _ref { get; set; }
		}

		public class Numericalvalue
		{
			public string description { get; set; }
			/// <summary>
			/// In JSON Schema an instance must match every allOf entry. These classes only store
			/// the entries in array order and apply no check.
			/// </summary>
			public Allof[] allOf { get; set; }
		}

		public class Allof
		{
			public string _ref { get; set; }
			public Properties2 properties { get; set; }
		}

		public class Properties2
		{
			public Cultures1 cultures { get; set; }
			public Stvalue1 stvalue { get; set; }
		}

		public class Cultures1
		{
			/// <summary>
			/// Typed bool[], so only true or false entries fit. Cultures2, Cultures3 and Cultures4
			/// follow the same pattern.
			/// </summary>
			public bool[] _enum { get; set; }
		}

		public class Stvalue1
		{
			/// <summary>
			/// Typed object[], so entries of any kind can be stored, and each must be type-tested
			/// or cast before use.
			/// </summary>
			public object[] items { get; set; }
			public int minItems { get; set; }
			/// <summary>
			/// maxItems is an int that reads 0 when unset, the same as a real upper bound of zero.
			/// For example, with minItems 1 and an unset maxItems, reading the pair as a range
			/// gives 1 to 0, which no array satisfies. Know whether the key was present before
			/// applying it.
			/// </summary>
			public int maxItems { get; set; }
		}

		public class Booleanvalue
		{
			public string description { get; set; }
			public Allof1[] allOf { get; set; }
		}

		public class Allof1
		{
			public string _ref { get; set; }
			public Properties3 properties { get; set; }
		}

		public class Properties3
		{
			public Dblvalue1 dblvalue { get; set; }
		}

		public class Dblvalue1
		{
			/// <summary>
			/// Holds int values. The type of the dblvalue member changes from definition to
			/// definition (Dblvalue, Dblvalue1, Dblvalue2 and so on), so code cannot treat them
			/// through one type.
			/// </summary>
			public int[] _enum { get; set; }
		}

		public class Datevalue
		{
			public string description { get; set; }
			public Allof2[] allOf { get; set; }
		}

		public class Allof2
		{
			public string _ref { get; set; }
			public Properties4 properties { get; set; }
		}

		public class Properties4
		{
			public Cultures2 cultures { get; set; }
			public Stvalue2 stvalue { get; set; }
			public Dblvalue2 dblvalue { get; set; }
		}

		public class Cultures2
		{
			public bool[] _enum { get; set; }
		}

		public class Stvalue2
		{
			/// <summary>
			/// Here anyOf sits directly on the stvalue. Each alternative wraps an items object with
			/// format and pattern strings, and the pattern is kept as text that nothing in API_BC3
			/// compiles or matches.
			/// </summary>
			public Anyof3[] anyOf { get; set; }
			public int minItems { get; set; }
			public int maxItems { get; set; }
		}

		public class Anyof3
		{
			public Items1 items { get; set; }
		}

		public class Items1
		{
			public string format { get; set; }
			public string pattern { get; set; }
		}

		public class Dblvalue2
		{
			public string type { get; set; }
		}

		public class Integervalue
		{
			public string description { get; set; }
			public Allof3[] allOf { get; set; }
		}

		public class Allof3
		{
			public string _ref { get; set; }
			public Properties5 properties { get; set; }
		}

		public class Properties5
		{
			public Dblvalue3 dblvalue { get; set; }
		}

		public class Dblvalue3
		{
			/// <summary>
			/// Alternatives are type names only, in the separate class Anyof4.
			/// </summary>
			public Anyof4[] anyOf { get; set; }
		}

		public class Anyof4
		{
			public string type { get; set; }
		}

		public class Multiculturevalue
		{
			public string description { get; set; }
			public Allof4[] allOf { get; set; }
		}

		public class Allof4
		{
			public string _ref { get; set; }
			public Properties6 properties { get; set; }
		}

		public class Properties6
		{
			public Cultures3 cultures { get; set; }
			public Stvalue3 stvalue { get; set; }
			public Dblvalue4 dblvalue { get; set; }
		}

		public class Cultures3
		{
			public bool[] _enum { get; set; }
		}

		public class Stvalue3
		{
			/// <summary>
			/// Has minItems but no maxItems, so a maxItems value at this position has no member to
			/// fill.
			/// </summary>
			public object[] items { get; set; }
			public int minItems { get; set; }
		}

		public class Dblvalue4
		{
			public string type { get; set; }
		}

		public class Textvalue
		{
			public string description { get; set; }
			public Allof5[] allOf { get; set; }
		}

		public class Allof5
		{
			public string _ref { get; set; }
			public Properties7 properties { get; set; }
		}

		public class Properties7
		{
			public Dblvalue5 dblvalue { get; set; }
		}

		public class Dblvalue5
		{
			public string type { get; set; }
		}

		public class Isnullvalue
		{
			public string description { get; set; }
			public Allof6[] allOf { get; set; }
		}

		public class Allof6
		{
			public string _ref { get; set; }
			public Properties8 properties { get; set; }
		}

		public class Properties8
		{
			public Stvalue4 stvalue { get; set; }
			public Dblvalue6 dblvalue { get; set; }
		}

		public class Stvalue4
		{
			/// <summary>
			/// The reverse of Stvalue3: maxItems is present but minItems is not.
			/// </summary>
			public object[] items { get; set; }
			public int maxItems { get; set; }
		}

		public class Dblvalue6
		{
			public string type { get; set; }
		}

		public class Singletextvalue
		{
			public string description { get; set; }
			public Allof7[] allOf { get; set; }
		}

		public class Allof7
		{
			public string _ref { get; set; }
			public Properties9 properties { get; set; }
		}

		public class Properties9
		{
			public Cultures4 cultures { get; set; }
			public Stvalue5 stvalue { get; set; }
			public Dblvalue7 dblvalue { get; set; }
		}

		public class Cultures4
		{
			public bool[] _enum { get; set; }
		}

		public class Stvalue5
		{
			public object[] items { get; set; }
			public int minItems { get; set; }
			public int maxItems { get; set; }
		}

		public class Dblvalue7
		{
			public string type { get; set; }
		}

		public class Textvaluenotnull
		{
			public string description { get; set; }
			public Allof8[] allOf { get; set; }
		}

		public class Allof8
		{
			public string _ref { get; set; }
			public Properties10 properties { get; set; }
		}

		public class Properties10
		{
			public Dblvalue8 dblvalue { get; set; }
			/// <summary>
			/// unit appears only in Properties10, Properties23 and Properties25, each time as its
			/// own class holding a type string.
			/// </summary>
			public Unit unit { get; set; }
			public Stvalue6 stvalue { get; set; }
		}

		public class Dblvalue8
		{
			public string type { get; set; }
		}

		public class Unit
		{
			public string type { get; set; }
		}

		public class Stvalue6
		{
			/// <summary>
			/// Like Stvalue3, it has a lower bound but no upper one, and its items accept any
			/// object.
			/// </summary>
			public object[] items { get; set; }
			public int minItems { get; set; }
		}

		/// <summary>
		/// An object definition whose properties hold format, compression and content. Bc3payload
		/// narrows format through an allOf entry.
		/// </summary>
		public class Basepayload
		{
			public string title { get; set; }
			public string description { get; set; }
			public string type { get; set; }
			public Properties11 properties { get; set; }
			public bool additionalProperties { get; set; }
			public string[] required { get; set; }
		}

		public class Properties11
		{
			public Format format { get; set; }
			public Compression compression { get; set; }
			public Content content { get; set; }
		}

		public class Format
		{
			public string description { get; set; }
			/// <summary>
			/// Points to another definition by _ref. The narrowing class Format1 in Properties12
			/// holds an enum list instead.
			/// </summary>
			public string _ref { get; set; }
		}

		public class Compression
		{
			public string description { get; set; }
			/// <summary>
			/// Each alternative is an Anyof5, which can carry either a reference or a type name.
			/// </summary>
			public Anyof5[] anyOf { get; set; }
		}

		public class Anyof5
		{
			/// <summary>
			/// Anyof5 has both _ref and type because an alternative may be either kind. The member
			/// its source lacks stays null, so check which one is set.
			/// </summary>
			public string _ref { get; set; }
			public string type { get; set; }
		}

		public class Content
		{
			public string description { get; set; }
			/// <summary>
			/// Content alternatives use Anyof6, which merges three shapes.
			/// </summary>
			public Anyof6[] anyOf { get; set; }
		}

		public class Anyof6
		{
			public string type { get; set; }
			/// <summary>
			/// For each entry, whichever of type, _enum and allOf its source lacks stays null. Code
			/// must test which one is set before using it.
			/// </summary>
			public string[] _enum { get; set; }
			public Allof9[] allOf { get; set; }
		}

		public class Allof9
		{
			/// <summary>
			/// Kept as a plain string with no decoding applied by API_BC3.
			/// </summary>
			public string contentEncoding { get; set; }
			public string type { get; set; }
		}

		public class Bc3payload
		{
			public string description { get; set; }
			/// <summary>
			/// A single allOf list whose entries pair a _ref with Properties12, which narrows
			/// format to an enum list.
			/// </summary>
			public Allof10[] allOf { get; set; }
		}

		public class Allof10
		{
			public string _ref { get; set; }
			public Properties12 properties { get; set; }
		}

		public class Properties12
		{
			public Format1 format { get; set; }
		}

		public class Format1
		{
			public string[] _enum { get; set; }
		}

		public class Databasegroup
		{
			public string description { get; set; }
			public Properties13 properties { get; set; }
			public bool additionalProperties { get; set; }
			public string[] required { get; set; }
		}

		public class Properties13
		{
			public Id id { get; set; }
			public Description description { get; set; }
		}

		public class Id
		{
			public string description { get; set; }
			public string type { get; set; }
		}

		public class Description
		{
			/// <summary>
			/// A class may hold a member named description because it differs in case from the
			/// class name Description; C# forbids only an exact match.
			/// </summary>
			public string description { get; set; }
			public string _ref { get; set; }
		}

		public class Database
		{
			public string title { get; set; }
			public string description { get; set; }
			public string type { get; set; }
			public Properties14 properties { get; set; }
			public bool additionalProperties { get; set; }
			public string[] required { get; set; }
		}

		public class Properties14
		{
			public Name name { get; set; }
			public Version version { get; set; }
		}

		public class Name
		{
			public string description { get; set; }
			public string type { get; set; }
		}

		/// <summary>
		/// Inside API_BC3 the name Version refers to this class and hides System.Version from using
		/// System.
		/// </summary>
		public class Version
		{
			public string description { get; set; }
			public string type { get; set; }
		}

		public class Extendeddatabase
		{
			public string description { get; set; }
			public Properties15 properties { get; set; }
			public bool additionalProperties { get; set; }
			public string[] required { get; set; }
		}

		public class Properties15
		{
			public Name1 name { get; set; }
			public Version1 version { get; set; }
			public Description1 description { get; set; }
			public Adaptblocksize adaptblocksize { get; set; }
			public Id_Application id_application { get; set; }
			public Cultures5 cultures { get; set; }
		}

		public class Name1
		{
			public string description { get; set; }
			public string type { get; set; }
		}

		public class Version1
		{
			public string description { get; set; }
			public string type { get; set; }
		}

		public class Description1
		{
			public string description { get; set; }
			public string _ref { get; set; }
		}

		public class Adaptblocksize
		{
			public string description { get; set; }
			public string type { get; set; }
			/// <summary>
			/// minimum is an int, so a fractional bound cannot be held here and an unset one reads
			/// as 0.
			/// </summary>
			public int minimum { get; set; }
		}

		public class Id_Application
		{
			public string description { get; set; }
			public string type { get; set; }
		}

		public class Cultures5
		{
			public string description { get; set; }
			public string type { get; set; }
			/// <summary>
			/// Each item is a reference string, held in Items2.
			/// </summary>
			public Items2 items { get; set; }
			public int minItems { get; set; }
			public bool uniqueItems { get; set; }
		}

		public class Items2
		{
			public string _ref { get; set; }
		}

		/// <summary>
		/// An array-of-references definition: items holds a _ref, minItems reads 0 when unset, and
		/// uniqueItems reads false.
		/// </summary>
		public class Globalparameters
		{
			public string title { get; set; }
			public string description { get; set; }
			public string type { get; set; }
			public Items3 items { get; set; }
			public int minItems { get; set; }
			public bool uniqueItems { get; set; }
		}

		public class Items3
		{
			public string _ref { get; set; }
		}

		public class Baseglobalparameterproperty
		{
			public string title { get; set; }
			public string description { get; set; }
			public string type { get; set; }
			public Properties16 properties { get; set; }
			public bool additionalProperties { get; set; }
			public string[] required { get; set; }
		}

		public class Properties16
		{
			public Name2 name { get; set; }
			public Id_Property id_property { get; set; }
			/// <summary>
			/// Typed by the nested Type class, which holds only a _ref, not System.Type.
			/// </summary>
			public Type type { get; set; }
			public Globalparametervalues globalparametervalues { get; set; }
		}

		public class Name2
		{
			public string description { get; set; }
			public string type { get; set; }
		}

		public class Id_Property
		{
			public string type { get; set; }
		}

		/// <summary>
		/// Shadows System.Type throughout API_BC3. Any code in this class that needs the framework
		/// type must qualify it.
		/// </summary>
		public class Type
		{
			public string _ref { get; set; }
		}

		public class Globalparametervalues
		{
			public string description { get; set; }
			public string type { get; set; }
			public Items4 items { get; set; }
			public int minItems { get; set; }
			public bool uniqueItems { get; set; }
		}

		public class Items4
		{
			public string _ref { get; set; }
		}

		/// <summary>
		/// Each alternative is a reference string in Anyof7.
		/// </summary>
		public class Globalparameterproperty
		{
			public string description { get; set; }
			public Anyof7[] anyOf { get; set; }
		}

		public class Anyof7
		{
			public string _ref { get; set; }
		}

		/// <summary>
		/// The numerical, boolean, text and date global-parameter-property definitions share one
		/// shape. An allOf entry narrows type to an enum list and points
		/// globalparametervalues.items at a _ref. The four differ only in their class names:
		/// Allof11 to 14, Properties17 to 20, Type1 to 4, Globalparametervalues1 to 4 and Items5 to
		/// 8.
		/// </summary>
		public class Numericalglobalparameterproperty
		{
			public string description { get; set; }
			public Allof11[] allOf { get; set; }
		}

		public class Allof11
		{
			public string _ref { get; set; }
			public Properties17 properties { get; set; }
		}

		public class Properties17
		{
			public Type1 type { get; set; }
			public Globalparametervalues1 globalparametervalues { get; set; }
		}

		public class Type1
		{
			/// <summary>
			/// Holds the allowed type names as strings. Type2, Type3 and Type4 follow the same
			/// pattern.
			/// </summary>
			public string[] _enum { get; set; }
		}

		public class Globalparametervalues1
		{
			public Items5 items { get; set; }
		}

		public class Items5
		{
			public string _ref { get; set; }
		}

		public class Booleanglobalparemterproperty
		{
			public string description { get; set; }
			public Allof12[] allOf { get; set; }
		}

		public class Allof12
		{
			public string _ref { get; set; }
			public Properties18 properties { get; set; }
		}

		public class Properties18
		{
			public Type2 type { get; set; }
			public Globalparametervalues2 globalparametervalues { get; set; }
		}

		public class Type2
		{
			public string[] _enum { get; set; }
		}

		public class Globalparametervalues2
		{
			public Items6 items { get; set; }
		}

		public class Items6
		{
			public string _ref { get; set; }
		}

		public class Textglobalparameterproperty
		{
			public string description { get; set; }
			public Allof13[] allOf { get; set; }
		}

		public class Allof13
		{
			public string _ref { get; set; }
			public Properties19 properties { get; set; }
		}

		public class Properties19
		{
			public Type3 type { get; set; }
			public Globalparametervalues3 globalparametervalues { get; set; }
		}

		public class Type3
		{
			public string[] _enum { get; set; }
		}

		public class Globalparametervalues3
		{
			public Items7 items { get; set; }
		}

		public class Items7
		{
			public string _ref { get; set; }
		}

		public class Dateglobalparameterproperty
		{
			public string description { get; set; }
			public Allof14[] allOf { get; set; }
		}

		public class Allof14
		{
			public string _ref { get; set; }
			public Properties20 properties { get; set; }
		}

		public class Properties20
		{
			public Type4 type { get; set; }
			public Globalparametervalues4 globalparametervalues { get; set; }
		}

		public class Type4
		{
			public string[] _enum { get; set; }
		}

		public class Globalparametervalues4
		{
			public Items8 items { get; set; }
		}

		public class Items8
		{
			public string _ref { get; set; }
		}

		/// <summary>
		/// The same properties as Properties1 (cultures, stvalue, dblvalue) plus id_value, each
		/// member in its own class (Cultures6, Stvalue7, Dblvalue9).
		/// </summary>
		public class Baseglobalparametervalue
		{
			public string title { get; set; }
			public string description { get; set; }
			public string type { get; set; }
			public Properties21 properties { get; set; }
			public bool additionalProperties { get; set; }
			public string[] required { get; set; }
		}

		public class Properties21
		{
			public Id_Value id_value { get; set; }
			public Cultures6 cultures { get; set; }
			public Stvalue7 stvalue { get; set; }
			public Dblvalue9 dblvalue { get; set; }
		}

		public class Id_Value
		{
			public string description { get; set; }
			public string type { get; set; }
		}

		public class Cultures6
		{
			public string description { get; set; }
			public string type { get; set; }
		}

		public class Stvalue7
		{
			public string description { get; set; }
			public string type { get; set; }
			public Items9 items { get; set; }
			public int minItems { get; set; }
			public bool uniqueItems { get; set; }
		}

		public class Items9
		{
			public Anyof8[] anyOf { get; set; }
		}

		public class Anyof8
		{
			public string type { get; set; }
		}

		public class Dblvalue9
		{
			public string description { get; set; }
			public Anyof9[] anyOf { get; set; }
		}

		public class Anyof9
		{
			public string type { get; set; }
		}

		/// <summary>
		/// Each alternative is a reference string in Anyof10.
		/// </summary>
		public class Globalparametrevalue
		{
			public string description { get; set; }
			public Anyof10[] anyOf { get; set; }
		}

		public class Anyof10
		{
			public string _ref { get; set; }
		}

		/// <summary>
		/// The numerical, boolean, date and text global-parameter-value definitions follow the
		/// value family: each allOf entry pairs a _ref with a Properties class (22 to 25) that
		/// narrows cultures, stvalue, dblvalue or unit.
		/// </summary>
		public class Numericalglobalparametervalue
		{
			public string description { get; set; }
			public Allof15[] allOf { get; set; }
		}

		public class Allof15
		{
			public string _ref { get; set; }
			public Properties22 properties { get; set; }
		}

		public class Properties22
		{
			public Cultures7 cultures { get; set; }
			public Stvalue8 stvalue { get; set; }
		}

		public class Cultures7
		{
			public bool[] _enum { get; set; }
		}

		public class Stvalue8
		{
			public object[] items { get; set; }
			public int minItems { get; set; }
			public int maxItems { get; set; }
		}

		public class Booleanglobalparametervalue
		{
			public string description { get; set; }
			public Allof16[] allOf { get; set; }
		}

		public class Allof16
		{
			public string _ref { get; set; }
			public Properties23 properties { get; set; }
		}

		public class Properties23
		{
			public Dblvalue10 dblvalue { get; set; }
			public Unit1 unit { get; set; }
		}

		public class Dblvalue10
		{
			/// <summary>
			/// Holds int values, the same as Dblvalue1 in the boolean value definition, but as a
			/// separate type.
			/// </summary>
			public int[] _enum { get; set; }
		}

		public class Unit1
		{
			public string type { get; set; }
		}

		public class Dateglobalparametervalue
		{
			public string description { get; set; }
			public Allof17[] allOf { get; set; }
		}

		public class Allof17
		{
			public string _ref { get; set; }
			public Properties24 properties { get; set; }
		}

		public class Properties24
		{
			public Cultures8 cultures { get; set; }
			public Stvalue9 stvalue { get; set; }
			public Dblvalue11 dblvalue { get; set; }
		}

		public class Cultures8
		{
			public bool[] _enum { get; set; }
		}

		public class Stvalue9
		{
			/// <summary>
			/// Here anyOf sits inside items (Items10), whereas Stvalue2 puts anyOf directly on the
			/// stvalue. Code walking date constraints must handle both places.
			/// </summary>
			public Items10 items { get; set; }
			public int minItems { get; set; }
			public int maxItems { get; set; }
		}

		public class Items10
		{
			public Anyof11[] anyOf { get; set; }
		}

		public class Anyof11
		{
			/// <summary>
			/// Kept as text only and never compiled or matched here.
			/// </summary>
			public string pattern { get; set; }
		}

		public class Dblvalue11
		{
			public string type { get; set; }
		}

		public class Textglobalparametervalue
		{
			public string description { get; set; }
			public Allof18[] allOf { get; set; }
		}

		public class Allof18
		{
			public string _ref { get; set; }
			public Properties25 properties { get; set; }
		}

		public class Properties25
		{
			public Cultures9 cultures { get; set; }
			public Stvalue10 stvalue { get; set; }
			public Dblvalue12 dblvalue { get; set; }
			public Unit2 unit { get; set; }
		}

		public class Cultures9
		{
			public bool[] _enum { get; set; }
		}

		/// <summary>
		/// Has both bounds as ints, each reading 0 when unset.
		/// </summary>
		public class Stvalue10
		{
			public object[] items { get; set; }
			public int minItems { get; set; }
			public int maxItems { get; set; }
		}

		public class Dblvalue12
		{
			public string type { get; set; }
		}

		public class Unit2
		{
			public string type { get; set; }
		}

		/// <summary>
		/// An object definition with an id and an isAsync flag.
		/// </summary>
		public class Asynctask
		{
			public string title { get; set; }
			public string description { get; set; }
			public string type { get; set; }
			public Properties26 properties { get; set; }
			public bool additionalProperties { get; set; }
			public string[] required { get; set; }
		}

		public class Properties26
		{
			public Id1 id { get; set; }
			public Isasync isAsync { get; set; }
		}

		public class Id1
		{
			public string description { get; set; }
			public string type { get; set; }
		}

		public class Isasync
		{
			public string description { get; set; }
			/// <summary>
			/// Typed bool[], so it holds only boolean values.
			/// </summary>
			public bool[] _enum { get; set; }
		}

		public class Asyncstatus
		{
			public string title { get; set; }
			public string description { get; set; }
			public string type { get; set; }
			public Properties27 properties { get; set; }
			public bool additionalProperties { get; set; }
			public string[] required { get; set; }
		}

		/// <summary>
		/// Holds ten members. Of these, status, start_time and end_time point elsewhere by _ref,
		/// queue_position offers type alternatives, and the rest carry a description and a type.
		/// </summary>
		public class Properties27
		{
			public Id2 id { get; set; }
			public Status status { get; set; }
			public Started started { get; set; }
			public Finished finished { get; set; }
			public Running running { get; set; }
			public Queue_Position queue_position { get; set; }
			public Start_Time start_time { get; set; }
			public End_Time end_time { get; set; }
			public Savedresult savedresult { get; set; }
			public Origen origen { get; set; }
		}

		public class Id2
		{
			public string description { get; set; }
			public string type { get; set; }
		}

		/// <summary>
		/// Holds only a _ref and differs from the full Status7 definition.
		/// </summary>
		public class Status
		{
			public string _ref { get; set; }
		}

		public class Started
		{
			public string description { get; set; }
			public string type { get; set; }
		}

		public class Finished
		{
			public string description { get; set; }
			public string type { get; set; }
		}

		public class Running
		{
			public string description { get; set; }
			public string type { get; set; }
		}

		public class Queue_Position
		{
			public string description { get; set; }
			/// <summary>
			/// Alternatives are type names in Anyof12. The array is null when never set.
			/// </summary>
			public Anyof12[] anyOf { get; set; }
		}

		public class Anyof12
		{
			public string type { get; set; }
		}

		public class Start_Time
		{
			public string description { get; set; }
			public string _ref { get; set; }
		}

		public class End_Time
		{
			public string description { get; set; }
			public string _ref { get; set; }
		}

		public class Savedresult
		{
			public string description { get; set; }
			public string type { get; set; }
		}

		public class Origen
		{
			public string description { get; set; }
			public string type { get; set; }
		}

		/// <summary>
		/// Each endpoint response definition holds a status member that is its own small class
		/// (Status1 to Status6) with a description and a _ref.
		/// </summary>
		public class Endpointgetdabasesgroupsresponse
		{
			public string title { get; set; }
			public string description { get; set; }
			public string type { get; set; }
			public Properties28 properties { get; set; }
			public bool additionalProperties { get; set; }
			public string[] required { get; set; }
		}

		public class Properties28
		{
			public Status1 status { get; set; }
			public Cultures10 cultures { get; set; }
			public Databasegroups databasegroups { get; set; }
		}

		public class Status1
		{
			public string description { get; set; }
			public string _ref { get; set; }
		}

		public class Cultures10
		{
			public string description { get; set; }
			public string type { get; set; }
			/// <summary>
			/// Items are reference strings held in Items11.
			/// </summary>
			public Items11 items { get; set; }
			public int minItems { get; set; }
			public bool uniqueItems { get; set; }
		}

		public class Items11
		{
			public string _ref { get; set; }
		}

		public class Databasegroups
		{
			public string description { get; set; }
			public string type { get; set; }
			public Items12 items { get; set; }
			public int minItems { get; set; }
			public bool uniqueItems { get; set; }
		}

		public class Items12
		{
			public string _ref { get; set; }
		}

		public class Endpointgetdatabasesrequest
		{
			public string title { get; set; }
			public string description { get; set; }
			public string type { get; set; }
			public Properties29 properties { get; set; }
			public bool additionalProperties { get; set; }
			public string[] required { get; set; }
		}

		public class Properties29
		{
			public Id_Applications id_applications { get; set; }
		}

		public class Id_Applications
		{
			public string description { get; set; }
			public string type { get; set; }
			/// <summary>
			/// Items are described by a type name only (Items13), not by a reference.
			/// </summary>
			public Items13 items { get; set; }
			public int minItems { get; set; }
			public bool uniqueItems { get; set; }
		}

		public class Items13
		{
			public string type { get; set; }
		}

		public class Endpointgetdabasesresponse
		{
			public string title { get; set; }
			public string description { get; set; }
			public string type { get; set; }
			public Properties30 properties { get; set; }
			public bool additionalProperties { get; set; }
			public string[] required { get; set; }
		}

		public class Properties30
		{
			public Status2 status { get; set; }
			public Databases databases { get; set; }
		}

		public class Status2
		{
			public string description { get; set; }
			public string _ref { get; set; }
		}

		public class Databases
		{
			public string description { get; set; }
			public string type { get; set; }
			public Items14 items { get; set; }
			public int minItems { get; set; }
			public bool uniqueItems { get; set; }
		}

		public class Items14
		{
			public string _ref { get; set; }
		}

		public class Endpointglobalparametersrequest
		{
			public string title { get; set; }
			public string description { get; set; }
			public string type { get; set; }
			public Properties31 properties { get; set; }
			public bool additionalProperties { get; set; }
			public string[] required { get; set; }
		}

		public class Properties31
		{
			public Id_Language id_language { get; set; }
			public Id_Application1 id_application { get; set; }
			public Version2 version { get; set; }
		}

		public class Id_Language
		{
			public string description { get; set; }
			/// <summary>
			/// Points to another definition by _ref, not by a type name.
			/// </summary>
			public string _ref { get; set; }
		}

		public class Id_Application1
		{
			public string description { get; set; }
			public string type { get; set; }
		}

		public class Version2
		{
			public string description { get; set; }
			public string type { get; set; }
		}

		public class Endpointglobalparametersresponse
		{
			public string title { get; set; }
			public string description { get; set; }
			public string type { get; set; }
			public Properties32 properties { get; set; }
			public bool additionalProperties { get; set; }
			public string[] required { get; set; }
		}

		public class Properties32
		{
			public Status3 status { get; set; }
			public Globalparameters1 globalparameters { get; set; }
		}

		public class Status3
		{
			public string description { get; set; }
			public string _ref { get; set; }
		}

		public class Globalparameters1
		{
			public string description { get; set; }
			public string _ref { get; set; }
		}

		public class Endpointadaptaasyncrequest
		{
			public string title { get; set; }
			public string description { get; set; }
			public string type { get; set; }
			public Properties33 properties { get; set; }
			public bool additionalProperties { get; set; }
			public string[] required { get; set; }
		}

		public class Properties33
		{
			public Database1 database { get; set; }
			public Version3 version { get; set; }
			public Globalparameters2 globalparameters { get; set; }
			public Elements elements { get; set; }
		}

		public class Database1
		{
			public string description { get; set; }
			public string type { get; set; }
		}

		public class Version3
		{
			public string description { get; set; }
			public string type { get; set; }
		}

		public class Globalparameters2
		{
			public string description { get; set; }
			public string _ref { get; set; }
		}

		public class Elements
		{
			public string description { get; set; }
			public string type { get; set; }
			/// <summary>
			/// Items carry only a type name in Items15, so their inner shape is not modelled here.
			/// </summary>
			public Items15 items { get; set; }
			public int minItems { get; set; }
			public bool uniqueItems { get; set; }
		}

		public class Items15
		{
			public string type { get; set; }
		}

		public class Endpointadaptaasyncresponse
		{
			public string title { get; set; }
			public string description { get; set; }
			public string type { get; set; }
			public Properties34 properties { get; set; }
			public bool additionalProperties { get; set; }
			public string[] required { get; set; }
		}

		public class Properties34
		{
			public Status4 status { get; set; }
			public Data data { get; set; }
		}

		public class Status4
		{
			public string description { get; set; }
			public string _ref { get; set; }
		}

		public class Data
		{
			public string description { get; set; }
			/// <summary>
			/// Data and Data1 have the same shape but are separate classes belonging to different
			/// endpoint responses.
			/// </summary>
			public string _ref { get; set; }
		}

		public class Endpointadaptaasyncstatusresponse
		{
			public string title { get; set; }
			public string description { get; set; }
			public string type { get; set; }
			public Properties35 properties { get; set; }
			public bool additionalProperties { get; set; }
			public string[] required { get; set; }
		}

		public class Properties35
		{
			public Status5 status { get; set; }
			public Data1 data { get; set; }
		}

		public class Status5
		{
			public string description { get; set; }
			public string _ref { get; set; }
		}

		public class Data1
		{
			public string description { get; set; }
			public string _ref { get; set; }
		}

		public class Endpointgetadaptaresponse
		{
			public string title { get; set; }
			public string description { get; set; }
			public string type { get; set; }
			public Properties36 properties { get; set; }
			public bool additionalProperties { get; set; }
			public string[] required { get; set; }
		}

		public class Properties36
		{
			/// <summary>
			/// The four members are each their own class holding a description and a _ref.
			/// </summary>
			public Status6 status { get; set; }
			public Database2 database { get; set; }
			public Globalparameters3 globalparameters { get; set; }
			public Payload payload { get; set; }
		}

		public class Status6
		{
			public string description { get; set; }
			public string _ref { get; set; }
		}

		public class Database2
		{
			public string description { get; set; }
			public string _ref { get; set; }
		}

		public class Globalparameters3
		{
			public string description { get; set; }
			public string _ref { get; set; }
		}

		public class Payload
		{
			public string description { get; set; }
			public string _ref { get; set; }
		}

		/// <summary>
		/// The full object definition behind the status member of Definitions, with returncode and
		/// messages in Properties37.
		/// </summary>
		public class Status7
		{
			public string title { get; set; }
			public string description { get; set; }
			public string type { get; set; }
			public Properties37 properties { get; set; }
			public bool additionalProperties { get; set; }
			public string[] required { get; set; }
		}

		public class Properties37
		{
			public Returncode returncode { get; set; }
			public Messages messages { get; set; }
		}

		public class Returncode
		{
			public string description { get; set; }
			public string type { get; set; }
		}

		public class Messages
		{
			public string description { get; set; }
			public string type { get; set; }
			/// <summary>
			/// Each message entry is a reference string held in Items16.
			/// </summary>
			public Items16 items { get; set; }
			public int minItems { get; set; }
			public bool uniqueItems { get; set; }
		}

		public class Items16
		{
			public string _ref { get; set; }
		}

		public class Message
		{
			public string title { get; set; }
			public string description { get; set; }
			public string type { get; set; }
			public Properties38 properties { get; set; }
			public bool additionalProperties { get; set; }
			public string[] required { get; set; }
		}

		public class Properties38
		{
			public Code code { get; set; }
			/// <summary>
			/// Typed Message1, not Message: this is the inner message member, holding a description
			/// and a type.
			/// </summary>
			public Message1 message { get; set; }
		}

		public class Code
		{
			public string description { get; set; }
			public string type { get; set; }
		}

		public class Message1
		{
			public string description { get; set; }
			public string type { get; set; }
		}

		/// <summary>
		/// Holds only a reference string. Rootobject.oneOf is an array of these.
		/// </summary>
		public class Oneof
		{
			public string _ref { get; set; }
		}


	}
}
