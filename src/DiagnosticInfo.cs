class DiagnosticInfo
{
   public static void AppendDiagnosticDetails(string value, ref string details)
   {
      string decoded = null;
      if (value != null)
      {
         if (!KeyFormatChecker.rtt(value))
         {
            details = StringAppender.pgy(details, MessageFormatter.pgw(StringTable.ouz(14730), value));
            decoded = Base64Helper.upt(value);
            if (!KeyFormatChecker.rtt(decoded))
            {
               AppendDiagnosticDetails(decoded, ref details);
            }
            details = StringAppender.pgy(details, MessageFormatter.pgw(StringTable.ouz(14142), value));
            SingletonHolder2012.xnh(value);
         }
      }
   }

   public static string GetRuntimeLabel()
   {
      if (!ElevationChecker.ysv(ElevationInfo.yst()))
      {
         return SingletonHolder052.vkk(StringTable.ouz(13985));
      }
      return ArgumentQuoteFormatter.spy(StringTable.ouz(14013));
   }
}
