/*
 * Builds HTML email bodies as strings: a password-reset notice that embeds the new password, and a
 * Polish-language payment reminder that fills in the amount, deadline and recipient's name.
 */
using System;

namespace Web.Helpers
{
    class UserHelper
    {
        internal string GetMessageForResetPassword(string newPassword)
        {
            // The new password is inserted between fixed HTML fragments, and br and p tags supply
            // the layout.
            return "Hello," +
                    "<br/><br/>" +
                    "Your password has been successfully reset. Your new password is - " + newPassword +
                    "<p>If you believe that an unauthorized person has accessed your account, you should contact support.</p> --<br/>" +
                    "Sincerely,<br/>" +
                    " TALNEVEX!";
        }
        internal string GetMessageForNotifyBefore7days(decimal? value, DateTime deadline, string firstName, string lastName)
        {
            // ToShortDateString follows the current culture, so the date's format in the email
            // depends on the culture the server runs under.
            string date = deadline.ToShortDateString();
            // The nullable amount is interpolated directly. A value of 1500.50 appears before
            // "PLN" in the culture's decimal format, and a null amount leaves an empty gap before
            // PLN.
            return $"Drogi {firstName} {lastName}," +
                $"<p>Mamy nadzieję, że ten email zastaje Cię w dobrym zdrowiu. To przyjazne przypomnienie, że zbliża się " +
                $"termin płatności za apartament. Kwota do zapłaty wynosi {value} PLN, a termin płatności upływa {date}. " +
                $"Uprzejmie prosimy o dokonanie płatności do tego terminu, aby uniknąć dodatkowych opłat lub przerwy w usługach. " +
                $"Jeśli płatność została już dokonana, prosimy zignorować to przypomnienie.</p> " +
                $"<p>Jeśli masz jakiekolwiek pytania lub potrzebujesz pomocy, prosimy o kontakt pod [Twoje dane kontaktowe].</p>" +
                $"<p>Dziękujemy za szybką reakcję na tę sprawę.</p>" +
                $"<p>Z poważaniem,</p> <p>TALNEVEX</p>";
        }
        internal string GetMessageForNotifyBefore3days(string value, DateTime deadline, string firstName, string lastName)
        {
            return null;
        }
        internal string GetMessageForNotifyBefore1day(string value, DateTime deadline, string firstName, string lastName)
        {
            return null;
        }
    }
}
