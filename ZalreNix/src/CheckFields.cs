/*
 * Collects messages about unfilled form fields and reports them together. Callers call CheckField
 * once per field, with a message, then call msgError, which shows all gathered messages in one box
 * and returns false if there were any. Nothing shown clears strErr, so messages pile up for the
 * lifetime of the instance. ControlDate compares two date strings and shows one of the fixed
 * messages. The Control* methods are key-press filters that set Handled to drop unwanted
 * characters.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace ZalreNix
{
    /// <summary>
    /// Класс содержит процедуры для проверки заполнения элементов на формах
    /// </summary>
    public class CheckFields
    {
        /// <summary>
        /// Newline-separated list of messages for unfilled fields; the separator is added only
        /// before the second and later entries, so the text never starts with a newline.
        /// </summary>
        private StringBuilder strErr;

        /// <summary>
        /// Indexed by the num argument of ControlDate; with four entries, num outside 0..3 throws
        /// IndexOutOfRangeException.
        /// </summary>
        string[] messages = new string[] { "Дата заключения ЦРДО не может быть больше даты последней корректировки!", "Дата переобследования не может быть больше даты последней корректировки!", "Возраст не может быть больше 25 лет!", "Некорректное значение показателя «Дата»."};

        /// <summary>
        /// Конструктор
        /// </summary>
        public CheckFields()
        {
            strErr = new StringBuilder();
        }

        /// <summary>
        /// Метод проверки заполнения полей по типу
        /// </summary>
        /// <param name="strToCompare">имя поля(элемента формы) для проверки на заполнение</param>
        /// <param name="msg">собщение, которое будет выведено в случае незаполнения поля</param>
        public void CheckField(object strToCompare, string msg)
        {
            // A null value counts as unfilled.
            if (strToCompare == null)
            {
                if (strErr.Length != 0)
                    strErr.Append("\n");

                strErr.Append(msg);
            }
            else
                if (strToCompare.GetType() == typeof(string))
                {
                    if (strToCompare.ToString() == string.Empty)
                    {
                        if (strErr.Length != 0)
                            strErr.Append("\n");

                        strErr.Append(msg);
                    }

                    // Text equal to one of these two literal patterns is also reported as
                    // unfilled. Since such text is never empty, a string value adds at most one
                    // message per call.
                    if ((strToCompare.ToString() == "  .  .") | (strToCompare.ToString() == "  -  -"))
                    {
                        if (strErr.Length != 0)
                            strErr.Append("\n");

                        strErr.Append(msg);
                    }
                }
                else
                    if (strToCompare.GetType() == typeof(int))
                    {
                        if (strToCompare.ToString() == string.Empty)
                        {
                            if (strErr.Length != 0)
                                strErr.Append("\n");

                            strErr.Append(msg);
                        }
                    }
                    else
                        if (strToCompare.GetType() == typeof(DateTime))
                        {
                            DateTime date = Convert.ToDateTime(strToCompare);
                            if ((date < DateTime.MinValue) || (date > DateTime.MaxValue))
                            {
                                if (strErr.Length != 0)
                                    strErr.Append("\n");

                                strErr.Append(msg);
                            }
                        }
                        else
                            if (strToCompare.GetType() == typeof(bool))
                            {
                                // A bool is reported only when it is false. Values of types other
                                // than string, int, DateTime and bool fall through the chain
                                // without a message.
                                if ((bool)strToCompare == false)
                                {
                                    if (strErr.Length != 0)
                                        strErr.Append("\n");

                                    strErr.Append(msg);
                                }
                            }
        }

        /// <summary>
        /// Метод вывода сообщения с обязательными для заполнения полями
        /// </summary>
        /// <returns>возвращает false в случае, если необходимые поля не заполнены</returns>
        public bool msgError()
        {
            // Example: after two failed CheckField calls with messages A and B, strErr holds
            // "A\nB". The box shows the heading line followed by A and B on separate lines, and
            // the method returns false.
            if (strErr.Length != 0)
            {
                MessageBox.Show("Вы не заполнили следующие поля:\n" + strErr.ToString(), "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Метод сравнения дат
        /// </summary>
        /// <param name="date1">дата 1</param>
        /// <param name="date2">дата 2</param>
        /// <returns>возвращает true, если дата 1 больше даты 2</returns>
        public bool ControlDate(string date1, string date2, int num)
        {
            // The comparison runs only when neither string is one of the blank patterns and both
            // parse as dates; a partly typed date is not compared.
            DateTime d1, d2;
            // Uses non-short-circuit & so all four pattern comparisons are evaluated. TryParse
            // follows the current culture's date format.
            if (((date1 != "  .  .") & (date2 != "  .  .")) & 
                ((date1 != "  -  -") & (date2 != "  -  -")))
                if (DateTime.TryParse(date1, out d1) && DateTime.TryParse(date2, out d2) && d1 > d2)
                {
                    // Example: with num 0, when date1 parses to a later day than date2, the first
                    // message is shown and true is returned.
                    MessageBox.Show(messages[num], "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return true;
                }

            // Also returned when the dates are equal, when date1 is earlier, or when either string
            // is blank or unparsable.
            return false;
        }

        #region Контроль ввода содержимого полей
        public void ControlFIO(System.Windows.Forms.KeyPressEventArgs e)
        {
            // Setting Handled to true drops the key. Only Cyrillic А–Я, а–я, Ё, ё, control keys
            // such as Backspace, and punctuation pass. Digits, spaces and Latin letters are
            // dropped.
            e.Handled = !(((e.KeyChar >= '\u0410') && (e.KeyChar <= '\u042F')) ||
                ((e.KeyChar >= '\u0430') && (e.KeyChar <= '\u044F')) ||
                (e.KeyChar == '\u0401') || (e.KeyChar == '\u0451') ||
                (char.IsControl(e.KeyChar)) ||
                (char.IsPunctuation(e.KeyChar))
                );
            // Uppercases the character whether or not it was accepted.
            e.KeyChar = char.ToUpperInvariant(e.KeyChar);
        }

        public void ControlFIOParents(System.Windows.Forms.KeyPressEventArgs e)
        {
            // Same filter as ControlFIO, but also lets separators such as the space through.
            e.Handled = !(((e.KeyChar >= '\u0410') && (e.KeyChar <= '\u042F')) ||
                ((e.KeyChar >= '\u0430') && (e.KeyChar <= '\u044F')) ||
                (e.KeyChar == '\u0401') || (e.KeyChar == '\u0451') ||
                (char.IsControl(e.KeyChar)) ||
                (char.IsSeparator(e.KeyChar)) ||
                (char.IsPunctuation(e.KeyChar))
                );
            e.KeyChar = char.ToUpperInvariant(e.KeyChar);
        }

        public void ControlUvz(System.Windows.Forms.KeyPressEventArgs e)
        {
            // Widens the Cyrillic filter to digits, symbols, separators and punctuation. Latin
            // letters are still dropped.
            e.Handled = !(((e.KeyChar >= '\u0410') && (e.KeyChar <= '\u042F')) ||
                ((e.KeyChar >= '\u0430') && (e.KeyChar <= '\u044F')) ||
                (e.KeyChar == '\u0401') || (e.KeyChar == '\u0451') ||
                (char.IsControl(e.KeyChar)) ||
                (char.IsDigit(e.KeyChar)) ||
                (char.IsSymbol(e.KeyChar)) ||
                (char.IsSeparator(e.KeyChar)) ||
                (char.IsPunctuation(e.KeyChar))
                );
            e.KeyChar = char.ToUpperInvariant(e.KeyChar);
        }

        public void ControlPhone(System.Windows.Forms.KeyPressEventArgs e)
        {
            // The key is dropped only when it is none of digit, control, punctuation or symbol, so
            // letters and spaces are refused.
            e.Handled = (   !(char.IsDigit(e.KeyChar)) &
                            !(char.IsControl(e.KeyChar)) &
                            !(char.IsPunctuation(e.KeyChar)) &
                            !(char.IsSymbol(e.KeyChar))
                            );
        }

        public void ControlClassKurs(System.Windows.Forms.KeyPressEventArgs e)
        {
            // Only digits and control keys pass.
            e.Handled = !(
                            (
                                (char.IsDigit(e.KeyChar))
                                |
                                (char.IsControl(e.KeyChar))
                            )
                          );
        }
        #endregion

    }
}
