/*
 * Builds, in memory, a Word table of contents as a block content control and returns it for the
 * caller to insert into a document body. The single method creates a fresh element tree on every
 * call, so no state is shared between calls and the result belongs to the caller. The tree holds a
 * title paragraph with the caller's text, then four placeholder entry paragraphs for levels 1 to
 * 4, then a paragraph that only closes the field. One TOC field spans the entry paragraphs, and
 * each entry nests a hyperlink with its own PAGEREF field. Nothing is read from or written to a
 * package here.
 */
using System.Linq;

using MSWord = DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using System.IO.Packaging;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Drawing.Wordprocessing;
using System.Xml.Serialization;
using OVML = DocumentFormat.OpenXml.Vml.Office;
using WNVml = DocumentFormat.OpenXml.Vml.Wordprocessing;
using Dvml = DocumentFormat.OpenXml.Vml;
using DL = DocumentFormat.OpenXml.Drawing;

namespace UtilNET
{
    public partial class Docx
    {
        //Devuelve el bloque que contiene el indice
        public  MSWord.SdtBlock GenerateSdtBlock(string TextoIndice)
        {
            // The block is a content control marked as a Table of Contents gallery part, so Word
            // treats it as its own index and offers "Update table" on it. The entries below are
            // placeholders; their real text and page numbers appear only when Word refreshes the
            // TOC field.
            MSWord.SdtBlock sdtBlock4 = new MSWord.SdtBlock();

            // Holds the control's identity: the numeric id and the building-block settings that
            // Word reads to decide how to handle the control.
            MSWord.SdtProperties sdtProperties4 = new MSWord.SdtProperties();
            // Fixed id on every call; if this block is inserted twice into one document, both
            // controls share the same id.
            MSWord.SdtId sdtId6 = new MSWord.SdtId() { Val = 13440377 };

            // Declares that the control wraps a building block taken from a gallery rather than
            // free content, which is what lets the gallery name below take effect.
            MSWord.SdtContentDocPartObject sdtContentDocPartObject2 = new MSWord.SdtContentDocPartObject();
            // The gallery name must stay "Table of Contents" for Word to recognise the block as a
            // TOC rather than a generic building block.
            MSWord.DocPartGallery docPartGallery2 = new MSWord.DocPartGallery() { Val = "Table of Contents" };
            // Marks this building block as meant to be a single instance within the document.
            MSWord.DocPartUnique docPartUnique2 = new MSWord.DocPartUnique();

            // The gallery entry is appended before the unique flag, following the order the schema
            // lists for these two children.
            sdtContentDocPartObject2.Append(docPartGallery2);
            sdtContentDocPartObject2.Append(docPartUnique2);

            // The id goes in ahead of the building-block settings, again keeping the schema's
            // child order inside the properties element.
            sdtProperties4.Append(sdtId6);
            sdtProperties4.Append(sdtContentDocPartObject2);

            // Run formatting applied just after the closing of the control, so text typed after
            // the index does not inherit the TOC styles.
            MSWord.SdtEndCharProperties sdtEndCharProperties4 = new MSWord.SdtEndCharProperties();

            // These run properties are spelled out in full instead of referring to a style, so the
            // text after the control gets a known font, weight, colour and size whatever the
            // surrounding style says.
            MSWord.RunProperties runProperties94 = new MSWord.RunProperties();
            // Theme font references resolve to the document theme's minor (body) fonts, so the
            // look follows whatever theme the target document carries rather than a named font.
            MSWord.RunFonts runFonts73 = new MSWord.RunFonts() { AsciiTheme = MSWord.ThemeFontValues.MinorHighAnsi, HighAnsiTheme = MSWord.ThemeFontValues.MinorHighAnsi, EastAsiaTheme = MSWord.ThemeFontValues.MinorHighAnsi, ComplexScriptTheme = MSWord.ThemeFontValues.MinorBidi };
            // Bold is switched off explicitly with Val false. Merely leaving the element out would
            // let a bold setting from an enclosing style carry through.
            MSWord.Bold bold24 = new MSWord.Bold() { Val = false };
            MSWord.BoldComplexScript boldComplexScript22 = new MSWord.BoldComplexScript() { Val = false };
            // "auto" asks Word for its automatic text colour instead of a fixed RGB value.
            MSWord.Color color30 = new MSWord.Color() { Val = "auto" };
            // Font sizes are in half-points: "22" means 11 pt.
            MSWord.FontSize fontSize85 = new MSWord.FontSize() { Val = "22" };
            // The complex-script size is set to the same 22 half-points, so right-to-left and
            // complex-script text after the index is also 11 pt.
            MSWord.FontSizeComplexScript fontSizeComplexScript74 = new MSWord.FontSizeComplexScript() { Val = "22" };

            // Appended in the schema's sequence for run properties: fonts, bold, complex bold,
            // colour, size, complex size.
            runProperties94.Append(runFonts73);
            runProperties94.Append(bold24);
            runProperties94.Append(boldComplexScript22);
            runProperties94.Append(color30);
            runProperties94.Append(fontSize85);
            runProperties94.Append(fontSizeComplexScript74);

            // The end-character properties hold only this one run properties element.
            sdtEndCharProperties4.Append(runProperties94);

            // The content block holds every visible paragraph of the index. It is filled at the
            // very end, once all six paragraphs are built.
            MSWord.SdtContentBlock sdtContentBlock3 = new MSWord.SdtContentBlock();

            // The Rsid attributes are revision-session identifiers; they do not change layout, and
            // every paragraph here carries the same value.
            MSWord.Paragraph paragraph33 = new MSWord.Paragraph() { RsidParagraphAddition = "009038B8", RsidRunAdditionDefault = "009038B8" };

            // The title paragraph's properties hold only a style reference, so spacing, font and
            // size all come from that style.
            MSWord.ParagraphProperties paragraphProperties26 = new MSWord.ParagraphProperties();
            // Style ids are the localized ids of the template ("TtulodeTDC", "TDC1".."TDC4",
            // "Hipervnculo"); if the target document has no style with that exact id, Word falls
            // back to the default paragraph or run style.
            MSWord.ParagraphStyleId paragraphStyleId25 = new MSWord.ParagraphStyleId() { Val = "TtulodeTDC" };

            paragraphProperties26.Append(paragraphStyleId25);

            // The title run has no run properties of its own, so its text is formatted entirely by
            // the paragraph style.
            MSWord.Run run31 = new MSWord.Run();
            MSWord.Text text30 = new MSWord.Text();
            // TextoIndice goes in as the title text as given; it sits outside the TOC field, so
            // refreshing the index in Word does not replace it.
            text30.Text = TextoIndice;


            run31.Append(text30);

            // Paragraph properties must be the first child of a paragraph, ahead of any run.
            paragraph33.Append(paragraphProperties26);
            paragraph33.Append(run31);

            // First entry paragraph: besides its level 1 placeholder, it is where the TOC field is
            // opened, as the runs appended to it below show.
            MSWord.Paragraph paragraph34 = new MSWord.Paragraph() { RsidParagraphAddition = "009038B8", RsidRunAdditionDefault = "009038B8" };

            MSWord.ParagraphProperties paragraphProperties27 = new MSWord.ParagraphProperties();
            // Level 1 entries use style TDC1; levels 2 to 4 below use TDC2, TDC3 and TDC4 in the
            // same way.
            MSWord.ParagraphStyleId paragraphStyleId26 = new MSWord.ParagraphStyleId() { Val = "TDC1" };

            // The tab stop collection holds a single right tab, which the tab character inside
            // each entry jumps to.
            MSWord.Tabs tabs23 = new MSWord.Tabs();
            // Right-aligned dotted tab stop at 10004 twentieths of a point (about 500 pt, roughly
            // 17.6 cm), so the page number sits at the right margin with a dot leader before it.
            // All four levels use the same position so the numbers line up.
            MSWord.TabStop tabStop45 = new MSWord.TabStop() { Val = MSWord.TabStopValues.Right, Leader = MSWord.TabStopLeaderCharValues.Dot, Position = 10004 };

            tabs23.Append(tabStop45);

            // NoProof on the paragraph mark keeps spelling and grammar marks off the mark itself.
            // Each entry paragraph repeats this.
            MSWord.ParagraphMarkRunProperties paragraphMarkRunProperties23 = new MSWord.ParagraphMarkRunProperties();
            MSWord.NoProof noProof96 = new MSWord.NoProof();

            paragraphMarkRunProperties23.Append(noProof96);

            // Order inside the paragraph properties is style, tabs, then paragraph-mark run
            // properties, as the schema sequence expects.
            paragraphProperties27.Append(paragraphStyleId26);
            paragraphProperties27.Append(tabs23);
            paragraphProperties27.Append(paragraphMarkRunProperties23);

            // The TOC field opens here (begin), and its end char is only in the last paragraph.
            // The field therefore spans paragraphs 34 to 38, and everything between separate and
            // end is the cached result Word replaces on update.
            MSWord.Run run32 = new MSWord.Run();
            // Begin character of the outer TOC field. It has five begin characters in all (this
            // one plus four PAGEREF begins), and each must be matched by a separate and an end.
            MSWord.FieldChar fieldChar23 = new MSWord.FieldChar() { FieldCharType = MSWord.FieldCharValues.Begin };

            run32.Append(fieldChar23);

            MSWord.Run run33 = new MSWord.Run();
            // Preserve writes xml:space="preserve", so the leading and trailing spaces around the
            // field instruction survive when the document is saved.
            MSWord.FieldCode fieldCode23 = new MSWord.FieldCode() { Space = SpaceProcessingModeValues.Preserve };
            fieldCode23.Text = " TOC \\o \"1-3\" \\h \\z \\u ";

            run33.Append(fieldCode23);

            MSWord.Run run34 = new MSWord.Run();
            // Separate character: everything after it, up to the matching end, is the TOC result
            // that Word throws away and rebuilds on update.
            MSWord.FieldChar fieldChar24 = new MSWord.FieldChar() { FieldCharType = MSWord.FieldCharValues.Separate };

            run34.Append(fieldChar24);

            // The anchor must name a bookmark in the document for the link to go anywhere; the
            // same name is repeated in the PAGEREF below, so both must change together.
            MSWord.Hyperlink hyperlink19 = new MSWord.Hyperlink() { History = true, Anchor = "_Toc295470201" };

            // RsidRunProperties is another revision-session identifier with no effect on
            // rendering.
            MSWord.Run run35 = new MSWord.Run() { RsidRunProperties = "001905AB" };

            MSWord.RunProperties runProperties95 = new MSWord.RunProperties();
            // Applies the character style with the id "Hipervnculo" to the entry text, which is
            // normally how hyperlink text gets its colour and underline.
            MSWord.RunStyle runStyle15 = new MSWord.RunStyle() { Val = "Hipervnculo" };
            MSWord.NoProof noProof97 = new MSWord.NoProof();
            // Tags the entry text with the es-ES_tradnl language for proofing, which NoProof
            // switches off in any case.
            MSWord.Languages languages15 = new MSWord.Languages() { Val = "es-ES_tradnl" };

            runProperties95.Append(runStyle15);
            runProperties95.Append(noProof97);
            runProperties95.Append(languages15);
            // Placeholder text for a level 1 entry, kept in its own run separate from the tab and
            // page-number runs.
            MSWord.Text text31 = new MSWord.Text();
            // Placeholder entry text shown until Word rebuilds the index.
            text31.Text = "CAPITULO";
            

            run35.Append(runProperties95);
            run35.Append(text31);

            // The tab run moves the page number to the right-aligned dotted stop, drawing the dot
            // leader between the entry text and the number.
            MSWord.Run run36 = new MSWord.Run();

            MSWord.RunProperties runProperties96 = new MSWord.RunProperties();
            MSWord.NoProof noProof98 = new MSWord.NoProof();
            // WebHidden on the tab and page-number runs hides them in web layout, matching the \z
            // switch.
            MSWord.WebHidden webHidden21 = new MSWord.WebHidden();

            runProperties96.Append(noProof98);
            runProperties96.Append(webHidden21);
            // One tab character per entry; a second tab would push the number past the only tab
            // stop defined.
            MSWord.TabChar tabChar11 = new MSWord.TabChar();

            run36.Append(runProperties96);
            run36.Append(tabChar11);

            MSWord.Run run37 = new MSWord.Run();

            MSWord.RunProperties runProperties97 = new MSWord.RunProperties();
            MSWord.NoProof noProof99 = new MSWord.NoProof();
            MSWord.WebHidden webHidden22 = new MSWord.WebHidden();

            runProperties97.Append(noProof99);
            runProperties97.Append(webHidden22);
            // Nested PAGEREF field inside the hyperlink: begin, code, separate, cached result,
            // end. Each entry keeps this five-part order; dropping the separate or end char leaves
            // an unbalanced field that breaks the outer TOC field too.
            MSWord.FieldChar fieldChar25 = new MSWord.FieldChar() { FieldCharType = MSWord.FieldCharValues.Begin };

            run37.Append(runProperties97);
            run37.Append(fieldChar25);

            // This run carries the PAGEREF instruction between its begin and separate characters.
            MSWord.Run run38 = new MSWord.Run();

            MSWord.RunProperties runProperties98 = new MSWord.RunProperties();
            MSWord.NoProof noProof100 = new MSWord.NoProof();
            MSWord.WebHidden webHidden23 = new MSWord.WebHidden();

            runProperties98.Append(noProof100);
            runProperties98.Append(webHidden23);
            MSWord.FieldCode fieldCode24 = new MSWord.FieldCode() { Space = SpaceProcessingModeValues.Preserve };
            // \h makes the page number itself a link to the bookmark.
            fieldCode24.Text = " PAGEREF _Toc295470201 \\h ";

            run38.Append(runProperties98);
            run38.Append(fieldCode24);

            // The empty run sits inside the nested field's code section, between the instruction
            // and the separator.
            MSWord.Run run39 = new MSWord.Run();

            MSWord.RunProperties runProperties99 = new MSWord.RunProperties();
            MSWord.NoProof noProof101 = new MSWord.NoProof();
            MSWord.WebHidden webHidden24 = new MSWord.WebHidden();

            runProperties99.Append(noProof101);
            runProperties99.Append(webHidden24);

            // Run with properties but no content, placed between the field code and the separator;
            // it adds no text.
            run39.Append(runProperties99);

            // Separate character of the nested PAGEREF; the page number after it is that field's
            // cached result.
            MSWord.Run run40 = new MSWord.Run();

            MSWord.RunProperties runProperties100 = new MSWord.RunProperties();
            MSWord.NoProof noProof102 = new MSWord.NoProof();
            MSWord.WebHidden webHidden25 = new MSWord.WebHidden();

            runProperties100.Append(noProof102);
            runProperties100.Append(webHidden25);
            MSWord.FieldChar fieldChar26 = new MSWord.FieldChar() { FieldCharType = MSWord.FieldCharValues.Separate };

            run40.Append(runProperties100);
            run40.Append(fieldChar26);

            // Holds the displayed page number. On update Word replaces it with the page of the
            // referenced bookmark.
            MSWord.Run run41 = new MSWord.Run();

            MSWord.RunProperties runProperties101 = new MSWord.RunProperties();
            MSWord.NoProof noProof103 = new MSWord.NoProof();
            MSWord.WebHidden webHidden26 = new MSWord.WebHidden();

            runProperties101.Append(noProof103);
            runProperties101.Append(webHidden26);
            MSWord.Text text32 = new MSWord.Text();
            // Cached page number displayed before the field is updated.
            text32.Text = "1";

            run41.Append(runProperties101);
            run41.Append(text32);

            // End character that closes the nested PAGEREF, balancing the begin run appended
            // earlier.
            MSWord.Run run42 = new MSWord.Run();

            MSWord.RunProperties runProperties102 = new MSWord.RunProperties();
            MSWord.NoProof noProof104 = new MSWord.NoProof();
            MSWord.WebHidden webHidden27 = new MSWord.WebHidden();

            runProperties102.Append(noProof104);
            runProperties102.Append(webHidden27);
            MSWord.FieldChar fieldChar27 = new MSWord.FieldChar() { FieldCharType = MSWord.FieldCharValues.End };

            run42.Append(runProperties102);
            run42.Append(fieldChar27);

            // Runs are added in a fixed order: entry text, tab, PAGEREF begin, code, empty run,
            // separate, page number, end. Wrapping them all in the hyperlink makes the whole line
            // clickable. History on the link asks Word to record the target in its list of viewed
            // hyperlinks.
            hyperlink19.Append(run35);
            hyperlink19.Append(run36);
            hyperlink19.Append(run37);
            hyperlink19.Append(run38);
            hyperlink19.Append(run39);
            hyperlink19.Append(run40);
            hyperlink19.Append(run41);
            hyperlink19.Append(run42);

            // Within this paragraph the TOC begin, code and separate runs precede the hyperlink,
            // so the first entry already belongs to the field's result section.
            paragraph34.Append(paragraphProperties27);
            paragraph34.Append(run32);
            paragraph34.Append(run33);
            paragraph34.Append(run34);
            // Only the first entry paragraph carries the TOC field begin, code and separate; the
            // later entry paragraphs hold just their hyperlink and rely on the field opened here.
            paragraph34.Append(hyperlink19);

            // Level 2 entry paragraph, built exactly like the level 1 entry except for the style,
            // bookmark and placeholder text, and without any TOC field runs.
            MSWord.Paragraph paragraph35 = new MSWord.Paragraph() { RsidParagraphAddition = "009038B8", RsidRunAdditionDefault = "009038B8" };

            MSWord.ParagraphProperties paragraphProperties28 = new MSWord.ParagraphProperties();
            MSWord.ParagraphStyleId paragraphStyleId27 = new MSWord.ParagraphStyleId() { Val = "TDC2" };

            MSWord.Tabs tabs24 = new MSWord.Tabs();
            // Same right tab at 10004 as level 1; changing one level's position would misalign the
            // page number column.
            MSWord.TabStop tabStop46 = new MSWord.TabStop() { Val = MSWord.TabStopValues.Right, Leader = MSWord.TabStopLeaderCharValues.Dot, Position = 10004 };

            tabs24.Append(tabStop46);

            MSWord.ParagraphMarkRunProperties paragraphMarkRunProperties24 = new MSWord.ParagraphMarkRunProperties();
            MSWord.NoProof noProof105 = new MSWord.NoProof();

            paragraphMarkRunProperties24.Append(noProof105);

            paragraphProperties28.Append(paragraphStyleId27);
            paragraphProperties28.Append(tabs24);
            paragraphProperties28.Append(paragraphMarkRunProperties24);

            // Each level uses its own bookmark name, so each placeholder points to a different
            // heading.
            MSWord.Hyperlink hyperlink20 = new MSWord.Hyperlink() { History = true, Anchor = "_Toc295470202" };

            MSWord.Run run43 = new MSWord.Run() { RsidRunProperties = "001905AB" };

            MSWord.RunProperties runProperties103 = new MSWord.RunProperties();
            MSWord.RunStyle runStyle16 = new MSWord.RunStyle() { Val = "Hipervnculo" };
            MSWord.NoProof noProof106 = new MSWord.NoProof();
            MSWord.Languages languages16 = new MSWord.Languages() { Val = "es-ES_tradnl" };

            runProperties103.Append(runStyle16);
            runProperties103.Append(noProof106);
            runProperties103.Append(languages16);
            MSWord.Text text33 = new MSWord.Text();
            // Placeholder text as written; Word overwrites it on refresh.
            text33.Text = "SUBCAPITILO";

            run43.Append(runProperties103);
            run43.Append(text33);

            // Tab run for the level 2 entry, again hidden in web layout like the page number.
            MSWord.Run run44 = new MSWord.Run();

            MSWord.RunProperties runProperties104 = new MSWord.RunProperties();
            MSWord.NoProof noProof107 = new MSWord.NoProof();
            MSWord.WebHidden webHidden28 = new MSWord.WebHidden();

            runProperties104.Append(noProof107);
            runProperties104.Append(webHidden28);
            MSWord.TabChar tabChar12 = new MSWord.TabChar();

            run44.Append(runProperties104);
            run44.Append(tabChar12);

            MSWord.Run run45 = new MSWord.Run();

            MSWord.RunProperties runProperties105 = new MSWord.RunProperties();
            MSWord.NoProof noProof108 = new MSWord.NoProof();
            MSWord.WebHidden webHidden29 = new MSWord.WebHidden();

            runProperties105.Append(noProof108);
            runProperties105.Append(webHidden29);
            // Opens the level 2 PAGEREF; the same five-part begin, code, separate, result, end
            // sequence follows.
            MSWord.FieldChar fieldChar28 = new MSWord.FieldChar() { FieldCharType = MSWord.FieldCharValues.Begin };

            run45.Append(runProperties105);
            run45.Append(fieldChar28);

            MSWord.Run run46 = new MSWord.Run();

            MSWord.RunProperties runProperties106 = new MSWord.RunProperties();
            MSWord.NoProof noProof109 = new MSWord.NoProof();
            MSWord.WebHidden webHidden30 = new MSWord.WebHidden();

            runProperties106.Append(noProof109);
            runProperties106.Append(webHidden30);
            MSWord.FieldCode fieldCode25 = new MSWord.FieldCode() { Space = SpaceProcessingModeValues.Preserve };
            // Must name the same bookmark as the anchor on this hyperlink, here the one ending in
            // 202.
            fieldCode25.Text = " PAGEREF _Toc295470202 \\h ";

            run46.Append(runProperties106);
            run46.Append(fieldCode25);

            MSWord.Run run47 = new MSWord.Run();

            MSWord.RunProperties runProperties107 = new MSWord.RunProperties();
            MSWord.NoProof noProof110 = new MSWord.NoProof();
            MSWord.WebHidden webHidden31 = new MSWord.WebHidden();

            runProperties107.Append(noProof110);
            runProperties107.Append(webHidden31);

            run47.Append(runProperties107);

            MSWord.Run run48 = new MSWord.Run();

            MSWord.RunProperties runProperties108 = new MSWord.RunProperties();
            MSWord.NoProof noProof111 = new MSWord.NoProof();
            MSWord.WebHidden webHidden32 = new MSWord.WebHidden();

            runProperties108.Append(noProof111);
            runProperties108.Append(webHidden32);
            // Separator for the level 2 page reference.
            MSWord.FieldChar fieldChar29 = new MSWord.FieldChar() { FieldCharType = MSWord.FieldCharValues.Separate };

            run48.Append(runProperties108);
            run48.Append(fieldChar29);

            MSWord.Run run49 = new MSWord.Run();

            MSWord.RunProperties runProperties109 = new MSWord.RunProperties();
            MSWord.NoProof noProof112 = new MSWord.NoProof();
            MSWord.WebHidden webHidden33 = new MSWord.WebHidden();

            runProperties109.Append(noProof112);
            runProperties109.Append(webHidden33);
            MSWord.Text text34 = new MSWord.Text();
            // Cached level 2 page number, shown as 1 until the field is refreshed.
            text34.Text = "1";

            run49.Append(runProperties109);
            run49.Append(text34);

            MSWord.Run run50 = new MSWord.Run();

            MSWord.RunProperties runProperties110 = new MSWord.RunProperties();
            MSWord.NoProof noProof113 = new MSWord.NoProof();
            MSWord.WebHidden webHidden34 = new MSWord.WebHidden();

            runProperties110.Append(noProof113);
            runProperties110.Append(webHidden34);
            MSWord.FieldChar fieldChar30 = new MSWord.FieldChar() { FieldCharType = MSWord.FieldCharValues.End };

            run50.Append(runProperties110);
            run50.Append(fieldChar30);

            // Appended in the same eight-run order as the level 1 hyperlink.
            hyperlink20.Append(run43);
            hyperlink20.Append(run44);
            hyperlink20.Append(run45);
            hyperlink20.Append(run46);
            hyperlink20.Append(run47);
            hyperlink20.Append(run48);
            hyperlink20.Append(run49);
            hyperlink20.Append(run50);

            // The level 2 paragraph holds only properties and the hyperlink; the outer TOC field
            // is still open from the first entry paragraph.
            paragraph35.Append(paragraphProperties28);
            paragraph35.Append(hyperlink20);

            // Level 3 entry paragraph, the same pattern again, with style TDC3 and the bookmark
            // ending in 203.
            MSWord.Paragraph paragraph36 = new MSWord.Paragraph() { RsidParagraphAddition = "009038B8", RsidRunAdditionDefault = "009038B8" };

            MSWord.ParagraphProperties paragraphProperties29 = new MSWord.ParagraphProperties();
            // Selects the level 3 entry style, which normally supplies a deeper indent than TDC2.
            MSWord.ParagraphStyleId paragraphStyleId28 = new MSWord.ParagraphStyleId() { Val = "TDC3" };

            MSWord.Tabs tabs25 = new MSWord.Tabs();
            MSWord.TabStop tabStop47 = new MSWord.TabStop() { Val = MSWord.TabStopValues.Right, Leader = MSWord.TabStopLeaderCharValues.Dot, Position = 10004 };

            tabs25.Append(tabStop47);

            MSWord.ParagraphMarkRunProperties paragraphMarkRunProperties25 = new MSWord.ParagraphMarkRunProperties();
            MSWord.NoProof noProof114 = new MSWord.NoProof();

            paragraphMarkRunProperties25.Append(noProof114);

            paragraphProperties29.Append(paragraphStyleId28);
            paragraphProperties29.Append(tabs25);
            paragraphProperties29.Append(paragraphMarkRunProperties25);

            // Anchor and the PAGEREF code further down both use the bookmark ending in 203.
            MSWord.Hyperlink hyperlink21 = new MSWord.Hyperlink() { History = true, Anchor = "_Toc295470203" };

            MSWord.Run run51 = new MSWord.Run() { RsidRunProperties = "001905AB" };

            MSWord.RunProperties runProperties111 = new MSWord.RunProperties();
            MSWord.RunStyle runStyle17 = new MSWord.RunStyle() { Val = "Hipervnculo" };
            // The level 3 and 4 entries set no language on the link text, unlike levels 1 and 2,
            // so they take the language from their style.
            MSWord.NoProof noProof115 = new MSWord.NoProof();

            runProperties111.Append(runStyle17);
            runProperties111.Append(noProof115);
            MSWord.Text text35 = new MSWord.Text();
            // Placeholder text for a level 3 entry.
            text35.Text = "SECCION";

            run51.Append(runProperties111);
            run51.Append(text35);

            MSWord.Run run52 = new MSWord.Run();

            MSWord.RunProperties runProperties112 = new MSWord.RunProperties();
            MSWord.NoProof noProof116 = new MSWord.NoProof();
            MSWord.WebHidden webHidden35 = new MSWord.WebHidden();

            runProperties112.Append(noProof116);
            runProperties112.Append(webHidden35);
            MSWord.TabChar tabChar13 = new MSWord.TabChar();

            run52.Append(runProperties112);
            run52.Append(tabChar13);

            MSWord.Run run53 = new MSWord.Run();

            MSWord.RunProperties runProperties113 = new MSWord.RunProperties();
            MSWord.NoProof noProof117 = new MSWord.NoProof();
            MSWord.WebHidden webHidden36 = new MSWord.WebHidden();

            runProperties113.Append(noProof117);
            runProperties113.Append(webHidden36);
            MSWord.FieldChar fieldChar31 = new MSWord.FieldChar() { FieldCharType = MSWord.FieldCharValues.Begin };

            run53.Append(runProperties113);
            run53.Append(fieldChar31);

            MSWord.Run run54 = new MSWord.Run();

            MSWord.RunProperties runProperties114 = new MSWord.RunProperties();
            MSWord.NoProof noProof118 = new MSWord.NoProof();
            MSWord.WebHidden webHidden37 = new MSWord.WebHidden();

            runProperties114.Append(noProof118);
            runProperties114.Append(webHidden37);
            MSWord.FieldCode fieldCode26 = new MSWord.FieldCode() { Space = SpaceProcessingModeValues.Preserve };
            // PAGEREF for level 3, pointing to the same bookmark as the anchor above.
            fieldCode26.Text = " PAGEREF _Toc295470203 \\h ";

            run54.Append(runProperties114);
            run54.Append(fieldCode26);

            MSWord.Run run55 = new MSWord.Run();

            MSWord.RunProperties runProperties115 = new MSWord.RunProperties();
            MSWord.NoProof noProof119 = new MSWord.NoProof();
            MSWord.WebHidden webHidden38 = new MSWord.WebHidden();

            runProperties115.Append(noProof119);
            runProperties115.Append(webHidden38);

            run55.Append(runProperties115);

            MSWord.Run run56 = new MSWord.Run();

            MSWord.RunProperties runProperties116 = new MSWord.RunProperties();
            MSWord.NoProof noProof120 = new MSWord.NoProof();
            MSWord.WebHidden webHidden39 = new MSWord.WebHidden();

            runProperties116.Append(noProof120);
            runProperties116.Append(webHidden39);
            MSWord.FieldChar fieldChar32 = new MSWord.FieldChar() { FieldCharType = MSWord.FieldCharValues.Separate };

            run56.Append(runProperties116);
            run56.Append(fieldChar32);

            MSWord.Run run57 = new MSWord.Run();

            MSWord.RunProperties runProperties117 = new MSWord.RunProperties();
            MSWord.NoProof noProof121 = new MSWord.NoProof();
            MSWord.WebHidden webHidden40 = new MSWord.WebHidden();

            runProperties117.Append(noProof121);
            runProperties117.Append(webHidden40);
            MSWord.Text text36 = new MSWord.Text();
            // Cached level 3 page number.
            text36.Text = "1";

            run57.Append(runProperties117);
            run57.Append(text36);

            MSWord.Run run58 = new MSWord.Run();

            MSWord.RunProperties runProperties118 = new MSWord.RunProperties();
            MSWord.NoProof noProof122 = new MSWord.NoProof();
            MSWord.WebHidden webHidden41 = new MSWord.WebHidden();

            runProperties118.Append(noProof122);
            runProperties118.Append(webHidden41);
            MSWord.FieldChar fieldChar33 = new MSWord.FieldChar() { FieldCharType = MSWord.FieldCharValues.End };

            run58.Append(runProperties118);
            run58.Append(fieldChar33);

            // Level 3 hyperlink gets the same eight runs in the same order as the levels above.
            hyperlink21.Append(run51);
            hyperlink21.Append(run52);
            hyperlink21.Append(run53);
            hyperlink21.Append(run54);
            hyperlink21.Append(run55);
            hyperlink21.Append(run56);
            hyperlink21.Append(run57);
            hyperlink21.Append(run58);

            paragraph36.Append(paragraphProperties29);
            paragraph36.Append(hyperlink21);

            // Level 4 entry paragraph, with style TDC4 and the bookmark ending in 204.
            MSWord.Paragraph paragraph37 = new MSWord.Paragraph() { RsidParagraphAddition = "009038B8", RsidRunAdditionDefault = "009038B8" };

            MSWord.ParagraphProperties paragraphProperties30 = new MSWord.ParagraphProperties();
            // Selects the level 4 entry style.
            MSWord.ParagraphStyleId paragraphStyleId29 = new MSWord.ParagraphStyleId() { Val = "TDC4" };

            MSWord.Tabs tabs26 = new MSWord.Tabs();
            MSWord.TabStop tabStop48 = new MSWord.TabStop() { Val = MSWord.TabStopValues.Right, Leader = MSWord.TabStopLeaderCharValues.Dot, Position = 10004 };

            tabs26.Append(tabStop48);

            MSWord.ParagraphMarkRunProperties paragraphMarkRunProperties26 = new MSWord.ParagraphMarkRunProperties();
            MSWord.NoProof noProof123 = new MSWord.NoProof();

            paragraphMarkRunProperties26.Append(noProof123);

            paragraphProperties30.Append(paragraphStyleId29);
            paragraphProperties30.Append(tabs26);
            paragraphProperties30.Append(paragraphMarkRunProperties26);

            // Anchor for level 4; its PAGEREF code below repeats the same bookmark name.
            MSWord.Hyperlink hyperlink22 = new MSWord.Hyperlink() { History = true, Anchor = "_Toc295470204" };

            MSWord.Run run59 = new MSWord.Run() { RsidRunProperties = "001905AB" };

            MSWord.RunProperties runProperties119 = new MSWord.RunProperties();
            MSWord.RunStyle runStyle18 = new MSWord.RunStyle() { Val = "Hipervnculo" };
            MSWord.NoProof noProof124 = new MSWord.NoProof();

            runProperties119.Append(runStyle18);
            runProperties119.Append(noProof124);
            MSWord.Text text37 = new MSWord.Text();
            // Placeholder text for a level 4 entry.
            text37.Text = "SUBSECCION";

            run59.Append(runProperties119);
            run59.Append(text37);

            MSWord.Run run60 = new MSWord.Run();

            MSWord.RunProperties runProperties120 = new MSWord.RunProperties();
            MSWord.NoProof noProof125 = new MSWord.NoProof();
            MSWord.WebHidden webHidden42 = new MSWord.WebHidden();

            runProperties120.Append(noProof125);
            runProperties120.Append(webHidden42);
            MSWord.TabChar tabChar14 = new MSWord.TabChar();

            run60.Append(runProperties120);
            run60.Append(tabChar14);

            MSWord.Run run61 = new MSWord.Run();

            MSWord.RunProperties runProperties121 = new MSWord.RunProperties();
            MSWord.NoProof noProof126 = new MSWord.NoProof();
            MSWord.WebHidden webHidden43 = new MSWord.WebHidden();

            runProperties121.Append(noProof126);
            runProperties121.Append(webHidden43);
            MSWord.FieldChar fieldChar34 = new MSWord.FieldChar() { FieldCharType = MSWord.FieldCharValues.Begin };

            run61.Append(runProperties121);
            run61.Append(fieldChar34);

            MSWord.Run run62 = new MSWord.Run();

            MSWord.RunProperties runProperties122 = new MSWord.RunProperties();
            MSWord.NoProof noProof127 = new MSWord.NoProof();
            MSWord.WebHidden webHidden44 = new MSWord.WebHidden();

            runProperties122.Append(noProof127);
            runProperties122.Append(webHidden44);
            MSWord.FieldCode fieldCode27 = new MSWord.FieldCode() { Space = SpaceProcessingModeValues.Preserve };
            // PAGEREF for level 4, matching the anchor ending in 204.
            fieldCode27.Text = " PAGEREF _Toc295470204 \\h ";

            run62.Append(runProperties122);
            run62.Append(fieldCode27);

            MSWord.Run run63 = new MSWord.Run();

            MSWord.RunProperties runProperties123 = new MSWord.RunProperties();
            MSWord.NoProof noProof128 = new MSWord.NoProof();
            MSWord.WebHidden webHidden45 = new MSWord.WebHidden();

            runProperties123.Append(noProof128);
            runProperties123.Append(webHidden45);

            run63.Append(runProperties123);

            MSWord.Run run64 = new MSWord.Run();

            MSWord.RunProperties runProperties124 = new MSWord.RunProperties();
            MSWord.NoProof noProof129 = new MSWord.NoProof();
            MSWord.WebHidden webHidden46 = new MSWord.WebHidden();

            runProperties124.Append(noProof129);
            runProperties124.Append(webHidden46);
            MSWord.FieldChar fieldChar35 = new MSWord.FieldChar() { FieldCharType = MSWord.FieldCharValues.Separate };

            run64.Append(runProperties124);
            run64.Append(fieldChar35);

            MSWord.Run run65 = new MSWord.Run();

            MSWord.RunProperties runProperties125 = new MSWord.RunProperties();
            MSWord.NoProof noProof130 = new MSWord.NoProof();
            MSWord.WebHidden webHidden47 = new MSWord.WebHidden();

            runProperties125.Append(noProof130);
            runProperties125.Append(webHidden47);
            MSWord.Text text38 = new MSWord.Text();
            // Cached level 4 page number.
            text38.Text = "1";

            run65.Append(runProperties125);
            run65.Append(text38);

            MSWord.Run run66 = new MSWord.Run();

            MSWord.RunProperties runProperties126 = new MSWord.RunProperties();
            MSWord.NoProof noProof131 = new MSWord.NoProof();
            MSWord.WebHidden webHidden48 = new MSWord.WebHidden();

            runProperties126.Append(noProof131);
            runProperties126.Append(webHidden48);
            MSWord.FieldChar fieldChar36 = new MSWord.FieldChar() { FieldCharType = MSWord.FieldCharValues.End };

            run66.Append(runProperties126);
            run66.Append(fieldChar36);

            // Same eight-run order; the end run here closes the last nested field before the outer
            // one is closed.
            hyperlink22.Append(run59);
            hyperlink22.Append(run60);
            hyperlink22.Append(run61);
            hyperlink22.Append(run62);
            hyperlink22.Append(run63);
            hyperlink22.Append(run64);
            hyperlink22.Append(run65);
            hyperlink22.Append(run66);

            // Last entry paragraph; after it, only the closing paragraph remains inside the
            // content block.
            paragraph37.Append(paragraphProperties30);
            paragraph37.Append(hyperlink22);

            // Final paragraph exists only to close the TOC field; removing it leaves the field
            // open and Word cannot refresh the index.
            MSWord.Paragraph paragraph38 = new MSWord.Paragraph() { RsidParagraphAddition = "009038B8", RsidRunAdditionDefault = "009038B8" };

            MSWord.Run run67 = new MSWord.Run();
            // End character of the outer TOC field. With it the count is balanced: five begins,
            // five separates and five ends across the block.
            MSWord.FieldChar fieldChar37 = new MSWord.FieldChar() { FieldCharType = MSWord.FieldCharValues.End };

            run67.Append(fieldChar37);

            // The closing paragraph has no properties, so it takes the document's default
            // paragraph style.
            paragraph38.Append(run67);

            // Child order must be properties, end-char properties, then content, as the schema for
            // a block content control requires; a different order gives a file Word may refuse to
            // open.
            sdtBlock4.Append(sdtProperties4);
            sdtBlock4.Append(sdtEndCharProperties4);
            sdtBlock4.Append(sdtContentBlock3);

            // Paragraphs are appended after the content block is already attached to the control;
            // this still works because the same object is referenced, not a copy.
            sdtContentBlock3.Append(paragraph33);
            // Append order is the display order: title, levels 1 to 4, then the paragraph that
            // ends the field.
            sdtContentBlock3.Append(paragraph34);
            sdtContentBlock3.Append(paragraph35);
            sdtContentBlock3.Append(paragraph36);
            sdtContentBlock3.Append(paragraph37);
            // Closing paragraph goes last, so the TOC end character follows every entry it wraps.
            sdtContentBlock3.Append(paragraph38);



            // The block is not attached to any document; the caller must insert it into a body,
            // and the index only shows real entries once Word updates the fields.
            return sdtBlock4;
        }
    }
}
