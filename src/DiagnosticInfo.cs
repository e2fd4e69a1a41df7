class DiagnosticInfo
{
   public static void AppendDiagnosticDetails(string value, ref string details)
   {
      string decoded = null;
      if (value != null)
      {
         if (!KeyFormatChecker.Check(value))
         {
            details = StringAppender.Append(details, MessageFormatter.Format(StringTable.ouz(14730), value));
            decoded = Base64Helper.GetDirectory(value);
            if (!KeyFormatChecker.Check(decoded))
            {
               AppendDiagnosticDetails(decoded, ref details);
            }
            details = StringAppender.Append(details, MessageFormatter.Format(StringTable.ouz(14142), value));
            DirectoryCreator.Create(value);
         }
      }
   }

   public static string GetRuntimeLabel()
   {
      if (!ElevationChecker.IsElevated(ElevationInfo.GetCurrent()))
      {
         return EnvironmentVariableReader.GetEnvironmentVariable(StringTable.ouz(13985));
      }
      return ArgumentQuoteFormatter.Format(StringTable.ouz(14013));
   }
}
