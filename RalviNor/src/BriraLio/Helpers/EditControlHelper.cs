/*
 * Helpers for the Syncfusion EditControl lexem model: they find or create config sub-lexems, read
 * line text, apply fonts to a language config, and locate the lexem that opens a context list or
 * prompt at the caret. FindDropper works from the caret position, and GetList filters the
 * dropper's sub-configs by format name. GetCurrentContextPromptDropper relies on
 * GetCurrentDropperLexemConfigPair, which takes the top entry off the editor's current config
 * stack.
 */
using Syncfusion.Windows.Forms.Edit.Enums;
using Syncfusion.Windows.Forms.Edit.Implementation.Config;
using Syncfusion.Windows.Forms.Edit.Implementation.Parser;
using Syncfusion.Windows.Forms.Edit.Interfaces;
using Syncfusion.Windows.Forms.Edit;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Linq;

namespace BriraLio.Helpers
{
    public static class EditControlHelper
    {
        /// <summary>
        /// Returns the first sub-lexem whose begin matches lexemStart. When there is no match, or
        /// the match is not a concrete ConfigLexem, a new default-format entry with an empty end is
        /// created and added to the container.
        /// </summary>
        public static ConfigLexem GetConfigLexem(IConfigLexem container, string lexemStart)
        {
            ConfigLexem configLexem = null;
            foreach (IConfigLexem subLexem in container.SubLexems)
            {
                if (subLexem.IsEqualToBegin(lexemStart))
                {
                    configLexem = subLexem as ConfigLexem;
                    break;
                }
            }

            if (configLexem == null)
            {
                configLexem = new ConfigLexem(lexemStart, "", FormatType.Default, false);
                container.SubLexems.Add(configLexem);
                // The parent link lets upward walks such as GetLexemInfo climb from the new entry
                // to its container.
                configLexem.ParentConfig = container;
            }

            return configLexem;
        }

        public static bool TryGetConcreteLine(ILexemLine line, out LexemLine concreteLine)
        {
            concreteLine = line as LexemLine;
            return concreteLine != null;
        }

        public static bool TryGetConcreteLexem(ILexem lexem, out Lexem concreteLexem)
        {
            concreteLexem = lexem as Lexem;
            return concreteLexem != null;
        }

        public static string GetTextFromLine(ILexemLine line)
        {
            if (line == null) return string.Empty;

            var lexems = line.LineLexems;
            // Joins the lexem texts in line order with no separator, so the line's text is rebuilt
            // from its tokens; a null line gives an empty string.
            return string.Join("", lexems.Cast<ILexem>().Select(l => l.Text));
        }

        public static void ApplyFont(this EditControl editControl, System.Drawing.Font newFont, FontStyle fontStyle = FontStyle.Regular, string language = "sql")
        {
            ConfigLanguage config_lang = editControl.Configurator.GetLanguage(language) as ConfigLanguage;
            for (int i = 0, e = config_lang.Count; i < e; i++)
            {
                // Each config entry gets its own Font built from newFont with the requested style.
                config_lang[i].Font = new Font(newFont, fontStyle);
            }
            // The font changes take effect in the editor only after the configuration is applied.
            editControl.ApplyConfiguration(config_lang);
        }

        public static int GetContextPromptCharIndex(ILexemLine line)
        {
            int result = -1;
            // The whole line is scanned and the last "(" wins, so lexems "f", "(", "a", ")", "("
            // give 4. The result is an index into LineLexems, not a column, and is -1 when the
            // line has no "(".
            for (int i = 0; i < line.LineLexems.Count; i++)
            {
                if ((line.LineLexems[i] as ILexem).Text == "(")
                {
                    result = i;
                }
            }

            return result;
        }

        public static ILexem FindDropper(EditControl editControl)
        {
            ILexemLine currentLine = editControl.CurrentLineInstance;
            if (currentLine == null) return null;

            ILexem lexem = currentLine.FindLexemByColumn(editControl.CurrentColumn);
            if (lexem == null)
            {
                // If the caret column holds no lexem, as past the end of the text, the lexem at
                // the line's length is tried, but only when the column is past 1.
                if (editControl.CurrentColumn > 1)
                {
                    lexem = currentLine.FindLexemByColumn(currentLine.LineLength);
                }

                if (lexem == null) return null;
            }

            if (lexem.Config.DropContextChoiceList)
            {
                return lexem;
            }

            int lexemIndex = currentLine.LineLexems.IndexOf(lexem);
            // Walks left from the caret lexem until one whose config drops a choice list; the walk
            // stops at index 0.
            while (lexemIndex > 0 && !lexem.Config.DropContextChoiceList)
            {
                lexem = currentLine.LineLexems[--lexemIndex] as ILexem;
            }

            // A search that reaches index 0 without a qualifying lexem, or a lexem not on the
            // line (IndexOf -1), gives null.
            if (!lexem.Config.DropContextChoiceList) lexem = null;
            return lexem;
        }

        public static ILexem GetCurrentContextPromptDropper(EditControl editControl)
        {
            ConfigStack stack;
            IStackData data = GetCurrentDropperLexemConfigPair(editControl, out stack);
            if (data != null)
            {
                return data.Lexem;
            }

            return null;
        }

        public static ILexem GetPreviousLexem(ILexemLine line, ILexem lexem)
        {
            if (line == null || lexem == null) return null;

            int index = line.LineLexems.IndexOf(lexem);
            if (index > 0)
            {
                return line.LineLexems[index - 1] as ILexem;
            }

            return null;
        }

        public static ILexem GetNextLexem(ILexemLine line, ILexem lexem)
        {
            if (line == null || lexem == null) return null;

            int index = line.LineLexems.IndexOf(lexem);
            if (index < line.LineLexems.Count - 1)
            {
                return line.LineLexems[index + 1] as ILexem;
            }

            return null;
        }

        public static ICollection GetList(EditControl editControl, List<string> formats)
        {
            ILexem dropper = FindDropper(editControl);
            ArrayList configs = new ArrayList();
            if (dropper == null) return configs;

            foreach (IConfigLexem config in dropper.Config.SubLexems)
            {
                // A null or empty formats list means no filtering; otherwise only sub-configs
                // whose format name is listed are kept. In both cases each config is added at most
                // once.
                if (formats == null || formats?.Count == 0)
                {
                    if (!configs.Contains(config)) configs.Add(config);
                }
                else
                {
                    if (formats.Contains(config.Format.Name) && !configs.Contains(config))
                    {
                        configs.Add(config);
                    }
                }
            }

            return configs;
        }

        public static string GetLexemInfo(ILexem lexem)
        {
            string path = lexem.Config.BeginBlock;
            IConfigLexem parent = lexem.Config.ParentConfig;
            // Prepends each ancestor's begin block until the language config is reached, so a
            // lexem "b" nested under "a" gives the path "a->b".
            while (parent != null && !(parent is IConfigLanguage))
            {
                path = parent.BeginBlock + "->" + path;
                parent = parent.ParentConfig;
            }

            return $"Text: \"{lexem.Text}\"; ConfigPath: \"{path}\"; FormatName: {lexem.Config.Format.Name}";
        }

        public static IStackData GetCurrentDropperLexemConfigPair(EditControl editControl, out ConfigStack stack)
        {
            stack = editControl.GetCurrentStack();
            if (stack != null && stack.Count > 0)
            {
                // Only the top entry is examined; if its config lacks DropContextPrompt the result
                // is null, with no deeper search. The popped entry is no longer in the stack
                // handed back to the caller.
                IStackData data = stack.Pop();
                if (data.Config.DropContextPrompt)
                {
                    return data;
                }
            }

            return null;
        }
    }
}
