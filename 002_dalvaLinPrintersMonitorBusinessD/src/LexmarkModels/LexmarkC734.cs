/*
 * Collects page counters for a Lexmark C734 by fetching its Portuguese device-statistics HTML page
 * and cutting counter values out of it with string searches. LoadCountersList first tries a
 * raw-socket login: DoAuth posts the password, reads the session cookies, then GETs the statistics
 * page, with both requests going through SendPacket. If any of that throws, it falls back to an
 * HttpInspector request that uses the device's HTTP credentials.
 * GetCountersListHtmlParserInPortuguese then builds print, general, fax, copy, side, duplex and
 * scan counters, mostly in separate try blocks so that one missing section does not lose the
 * others.
 */
using Bravivio.dalvaLin.PrintersMonitor.Business.Commons.Exceptions;

using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.LexmarkModels.Enums;
using dalvaLin.PrintersMonitor.Business.Events.HtmlHelpers;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.LexmarkModels
{
  public class LexmarkC734 : LexmarkStatistics
  {
    /// <summary>
    /// Set by the constructor to the login page. It is replaced by the statistics page in the
    /// fallback path and is read only when building the HttpInspector there.
    /// </summary>
    private string _urlDeviceStatistics;

    public LexmarkC734(PrinterDevice printerDevice)
    {
      // cj must be set before any Load call, because every method reads the address and the
      // credentials from it.
      cj = printerDevice;
      _urlDeviceStatistics = "http://" + printerDevice.IpAddressResolved + "/cgi-bin/dynamic/printer/login.html?login_type=password_only&accid=13&goto=%2Fcgi%2Dbin%2Fdynamic%2Freports_and_information.html";
    }

    public override void LoadSuppliesList()
    {
      // Supplies are read entirely by the LexmarkStatistics implementation.
      base.LoadSuppliesList();
    }

    public override void LoadCountersList()
    {
      string html = string.Empty;
      // Any exception from DoAuth falls through to the credential-based request, including socket
      // errors and a missing session cookie.
      try
      {
        html = DoAuth(cj.IpAddressResolved);
      }
      catch
      {
        // Overwriting the field means that after a first fallback this instance no longer holds
        // the login URL from the constructor.
        _urlDeviceStatistics = "http://" + cj.IpAddressResolved + "/cgi-bin/dynamic/printer/config/reports/devicestatistics.html";
        HttpInspector inspector = new HttpInspector(_urlDeviceStatistics, cj.HttpCredential.UserName, cj.HttpCredential.Password);
        try
        {
          html = inspector.RequestHTML();
        }
        catch
        {
          // A failure of the fallback request propagates with its stack, and CountersList is left
          // unassigned.
          throw;
        }
      }
      // On its failure path the parser returns cj.CountersList as filled by the base class, so
      // assigning it back keeps that list.
      cj.CountersList = GetCountersListHtmlParserInPortuguese(html);
    }

    /// <summary>
    /// Only the print section is required; if it fails, the base parser's result is used. The
    /// sections after it each add a counter only when their own parse succeeds.
    /// </summary>
    private List<Counter> GetCountersListHtmlParserInPortuguese(string html)
    {
      int p = 0;
      int q = 0;
      List<Counter> countersList = new List<Counter>();
      string tableLexmarkPrint = string.Empty;
      try
      {
        // If this anchor is absent, p is -1, and IndexOf with a negative start index throws
        // ArgumentOutOfRangeException, which sends control to the catch below.
        p = html.IndexOf("ontagem lados de");
        q = html.IndexOf("</TABLE>", p);
        tableLexmarkPrint = html.Substring(p, q - p);
        p = tableLexmarkPrint.IndexOf("<b>Imprimir</b></p></td><td><p>");
        // The 60 extra characters stretch the slice past the Total label so that the value cell
        // after it is included. For example, a label at index 500 gives q = 560. If that passes
        // the end, Substring throws.
        q = tableLexmarkPrint.IndexOf("Total</p></td><td><p>", p) + 60;
        string tableLexmarkPrintGroup = tableLexmarkPrint.Substring(p, q - p);
        // The value starts one label length (29 characters) after the first letter of "Monocrom".
        p = tableLexmarkPrintGroup.IndexOf("Monocrom") + "Monocromatica</p></td><td><p>".Length;
        q = tableLexmarkPrintGroup.IndexOf("</p></td>", p);
        // Spaces and any stray '>' are removed so Convert.ToInt32 sees only digits; any other text
        // makes it throw.
        string monoFromHtml = tableLexmarkPrintGroup.Substring(p, q - p).Replace(" ", "").Replace(">", "");
        p = tableLexmarkPrintGroup.IndexOf("Total</p></td><td><p>") + "Total</p></td><td><p>".Length;
        q = tableLexmarkPrintGroup.IndexOf("</p></td>", p);
        string totalFromHtml = tableLexmarkPrintGroup.Substring(p, q - p).Replace(" ", "");
        Counter counter = new Counter(CounterType.Print);
        counter.Mono = System.Convert.ToInt32(monoFromHtml);
        counter.Total = System.Convert.ToInt32(totalFromHtml);
        // Color is derived from the difference. For example, Total 1500 and Mono 1200 give Color
        // 300. When Mono is 0, Color is not set here.
        if (counter.Mono > 0)
        {
          counter.Color = counter.Total - counter.Mono;
        }
        // A print counter with a zero total is left out.
        if (counter.Total > 0)
        {
          countersList.Add(counter);
        }
        counter = new Counter(CounterType.General);
        // The general counter comes from SNMP, not from the page, and is added even when it is
        // zero.
        counter.Total = SnmpHelper.GetResponseInt32(OidGeneral, cj);
        countersList.Add(counter);
      }
      catch
      {
        // Any failure up to this point, SNMP included, discards the partial list and returns
        // whatever base.LoadCountersList stored on the device.
        base.LoadCountersList();
        return cj.CountersList;
      }
      try
      {

        // The fax section is optional: any exception is swallowed and no fax counter is added.
        // This counter records Mono but no Color.
        p = tableLexmarkPrint.IndexOf("<b>Fax</b></p></td><td><p>");
        q = tableLexmarkPrint.IndexOf("Total</p></td><td><p>", p) + 60;
        string tableLexmarkFax = tableLexmarkPrint.Substring(p, q - p);

        p = tableLexmarkFax.IndexOf("Monocrom") + "Monocromtica</p></td><td><p>".Length;
        q = tableLexmarkFax.IndexOf("</p></td>", p);
        string monoFromHtml = tableLexmarkFax.Substring(p, q - p).Replace(" ", "").Replace(">", "");
        p = tableLexmarkFax.IndexOf("Total</p></td><td><p>") + "Total</p></td><td><p>".Length;
        q = tableLexmarkFax.IndexOf("</p></td>", p);
        string totalFromHtml = tableLexmarkFax.Substring(p, q - p).Replace(" ", "");
        Counter counter = new Counter();
        counter.Type = CounterType.FaxReceived;
        counter.Total = System.Convert.ToInt32(totalFromHtml);
        counter.Mono = System.Convert.ToInt32(monoFromHtml);
        if (counter.Total > 0)
        {
          countersList.Add(counter);
        }
      }
      catch
      {
      }

      try
      {
        // The copy section is found by the label ending "pia" and is parsed like the print
        // section.
        p = tableLexmarkPrint.IndexOf("pia</b></p></td><td><p>");
        q = tableLexmarkPrint.IndexOf("Total</p></td><td><p>", p) + 60;
        string tableLexmarkCopy = tableLexmarkPrint.Substring(p, q - p);

        // In this section the value starts one character further than the label length, 30
        // characters after "Monocrom".
        p = tableLexmarkCopy.IndexOf("Monocrom") + "Monocromática</p></td><td><p>".Length + 1;
        q = tableLexmarkCopy.IndexOf("</p></td>", p);
        string monoFromHtml = tableLexmarkCopy.Substring(p, q - p).Replace(" ", "").Replace(">", "");
        p = tableLexmarkCopy.IndexOf("Total</p></td><td><p>") + "Total</p></td><td><p>".Length;
        q = tableLexmarkCopy.IndexOf("</p></td>", p);
        string totalFromHtml = tableLexmarkCopy.Substring(p, q - p).Replace(" ", "");
        Counter counter = new Counter(CounterType.Copy);
        counter.Total = System.Convert.ToInt32(totalFromHtml);
        counter.Mono = System.Convert.ToInt32(monoFromHtml);
        if (counter.Mono > 0)
        {
          counter.Color = counter.Total - counter.Mono;
        }
        if (counter.Total > 0)
        {
          countersList.Add(counter);
        }
      }
      catch
      {
      }

      // These stay empty when their label is missing, and are still passed to CountersWebParser.
      string tableLexmarkCopiaColor = "";
      string tableLexmarkCopiaPB = "";
      try
      {
        try
        {
          // Each slice runs from its label to the next "Total" after it.
          p = tableLexmarkPrint.IndexOf("ticos impressos</b></p></td><td><p>");
          q = tableLexmarkPrint.IndexOf("Total", p);
          tableLexmarkCopiaPB = tableLexmarkPrint.Substring(p, q - p);
        }
        catch
        {
        }

        try
        {
          p = tableLexmarkPrint.IndexOf("Lados coloridos impressos</b></p></td><td><p>");
          q = tableLexmarkPrint.IndexOf("Total", p);
          tableLexmarkCopiaColor = tableLexmarkPrint.Substring(p, q - p);
        }
        catch
        {
        }
      }
      catch
      {
        return countersList;
      }

      // Unlike the sections above, this call sits outside any try block, so an exception from it
      // leaves the method.
      countersList.AddRange(new LexmarkWebParser.CountersWebParser().ParseCounters(tableLexmarkCopiaPB, tableLexmarkCopiaColor));

      try
      {
        // The searches run on a lowercased copy, but the positions found are applied to the
        // original html.
        p = html.ToLower().IndexOf("contagem folhas de m");
        p = html.ToLower().IndexOf("ginas usadas", p);
        // 16 is the length of "</p></td><td><p>", so p lands on the first character of the value
        // cell.
        p = html.ToLower().IndexOf("</p></td><td><p>", p) + 16;
        q = html.ToLower().IndexOf("</p></td>", p);
        int impressasSemDuplex = System.Convert.ToInt32(html.Substring(p, q - p).Replace(" ", ""));
        p = html.ToLower().IndexOf("lados selecionados");
        p = html.ToLower().IndexOf("</p></td><td><p>", p) + 16;
        q = html.ToLower().IndexOf("</p></td>", p);
        int impressasDuplex = System.Convert.ToInt32(html.Substring(p, q - p).Replace(" ", ""));

        Counter counter = new Counter(CounterType.Duplex);
        if (impressasDuplex > impressasSemDuplex)
        {
          // Sides beyond the sheet count are doubled. For example, 1000 sheets and 1300 sides give
          // 300 × 2 = 600.
          counter.Total = (impressasDuplex - impressasSemDuplex) * 2;
        }
        else
        {
          // When sides do not exceed sheets, a Duplex counter of 0 is still added.
          counter.Total = 0;
        }
        countersList.Add(counter);
      }
      catch
      {
      }

      // The scan counters are read from the table matched by this text. Three different row labels
      // all map to ScanToStorage.
      string tableToUseScan = "uso de digitaliza";
      LexmarkStatistics.GetCounterInHtmlWhere(html, tableToUseScan, "pia", CounterType.ScanToCopy, false, false, countersList);


      LexmarkStatistics.GetCounterInHtmlWhere(html, tableToUseScan, "fax", CounterType.ScanToFax, false, false, countersList);

      LexmarkStatistics.GetCounterInHtmlWhere(html, tableToUseScan, "rede", CounterType.ScanToStorage, false, false, countersList);

      LexmarkStatistics.GetCounterInHtmlWhere(html, tableToUseScan, "usb direta", CounterType.ScanToStorage, false, false, countersList);

      LexmarkStatistics.GetCounterInHtmlWhere(html, tableToUseScan, "local", CounterType.ScanToStorage, false, false, countersList);

      return countersList;
    }

    /// <summary>
    /// Reads the selected OPTION of the first SELECT on the page and maps its name to a Language.
    /// Unknown is returned when no name matches, and a missing SELECT makes Substring or IndexOf
    /// throw.
    /// </summary>
    private Language GetLanguageHtmlParser(string html)
    {
      int p = html.IndexOf("<SELECT NAME=");
      int q = html.IndexOf("</SELECT>", p);
      string tableLexmarkPrint = html.Substring(p, q - p);
      p = tableLexmarkPrint.IndexOf("<OPTION SELECTED VALUE=");
      q = tableLexmarkPrint.IndexOf("</OPTION>", p);
      string tableLexmarkPrintGroup = tableLexmarkPrint.Substring(p, q - p);
      if (tableLexmarkPrintGroup.ToLower().IndexOf("english") > 0)
      {
        return Language.EN_EN;
      }
      else if (tableLexmarkPrintGroup.ToLower().IndexOf("español") > 0)
      {
        return Language.ES_ES;
      }
      else if (tableLexmarkPrintGroup.ToLower().IndexOf("português") > 0)
      {
        return Language.PT_BR;
      }
      else
      {
        return Language.Unknown;
      }
    }

    private string DoAuth(string ip)
    {

      string data = "";

      #region Login

      // The password is URL-escaped, and a null password is sent as empty.
      string body = "login_type=password_only&goto=%2Fcgi-bin%2Fdynamic%2Freports_and_information.html&accid=13&password=" + Uri.EscapeDataString(cj.HttpCredential.Password ?? string.Empty);

      StringBuilder builder = new StringBuilder();
      builder.Append("POST /cgi-bin/posttest/printer/login.html HTTP/1.1\r\n");
      builder.Append("Accept: image/jpeg, application/x-ms-application, image/gif, application/xaml+xml, image/pjpeg, application/x-ms-xbap, application/vnd.ms-excel, application/vnd.ms-powerpoint, application/msword, application/x-shockwave-flash, */*\r\n");
      builder.Append("Referer: http://" + ip + "/cgi-bin/dynamic/printer/login.html?login_type=password_only&accid=13&goto=%2Fcgi%2Dbin%2Fdynamic%2Freports_and_information.html\r\n");
      builder.Append("Accept-Language: pt-BR\r\n");
      builder.Append("Content-Type: application/x-www-form-urlencoded\r\n");
      builder.Append("User-Agent: Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1; Trident/4.0; GTB6; SLCC2; .NET CLR 2.0.50727; .NET CLR 3.5.30729; .NET CLR 3.0.30729; Media Center PC 6.0; OfficeLiveConnector.1.4; OfficeLivePatch.1.3; InfoPath.2; FDM; MS-RTC LM 8; MS-RTC EA 2) chromeframe/5.0.342.0\r\n");
      builder.Append("Accept-Encoding: gzip, deflate\r\n");
      builder.Append("Host: " + ip + "\r\n");
      // Length is counted in UTF-8 bytes, the same encoding used to send the request.
      builder.Append("Content-Length: " + Encoding.UTF8.GetByteCount(body) + "\r\n");
      builder.Append("Connection: Keep-Alive\r\n");
      builder.Append("Cache-Control: no-cache\r\n");
      builder.Append("\r\n");
      builder.Append(body);

      data = builder.ToString();

      byte[] write = new byte[data.Length];
      write = System.Text.Encoding.UTF8.GetBytes(data);

      // The full raw response, headers included, is searched for the Set-Cookie values.
      string result = SendPacket(write, ip, 80);
      // The cookie values are read up to the next ";"; a response without session_id or
      // session_key throws, which LoadCountersList treats as login failure.
      int initial = result.IndexOf("session_id=");
      if (initial < 0) throw new InvalidOperationException("Login response has no session_id cookie.");
      initial += "session_id=".Length;
      int final = result.IndexOf(";", initial);
      string session_id = result.Substring(initial, final - initial);

      initial = result.IndexOf("session_key=");
      if (initial < 0) throw new InvalidOperationException("Login response has no session_key cookie.");
      initial += "session_key=".Length;
      final = result.IndexOf(";", initial);
      string session_key = result.Substring(initial, final - initial);

      #endregion

      #region Login dos contadores

      // The second request carries the session both as cookies and in the Referer. Its whole raw
      // response, headers included, becomes the html that LoadCountersList parses.
      builder = new StringBuilder();
      builder.Append("GET /cgi-bin/dynamic/printer/config/reports/devicestatistics.html HTTP/1.1\r\n");
      builder.Append("Accept: image/jpeg, application/x-ms-application, image/gif, application/xaml+xml, image/pjpeg, application/x-ms-xbap, application/vnd.ms-excel, application/vnd.ms-powerpoint, application/msword, application/x-shockwave-flash, */*\r\n");
      builder.Append("Referer: http://" + ip + "/cgi-bin/dynamic/reports_and_information.html?sessionid=" + session_id + "&sessionkey=" + session_key + "\r\n");
      builder.Append("Accept-Language: pt-BR\r\n");
      builder.Append("User-Agent: Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1; Trident/4.0; GTB6; SLCC2; .NET CLR 2.0.50727; .NET CLR 3.5.30729; .NET CLR 3.0.30729; Media Center PC 6.0; OfficeLiveConnector.1.4; OfficeLivePatch.1.3; InfoPath.2; FDM; MS-RTC LM 8; MS-RTC EA 2) chromeframe/5.0.342.0\r\n");
      builder.Append("Accept-Encoding: gzip, deflate\r\n");
      builder.Append("Host: " + ip + "\r\n");
      builder.Append("Connection: Keep-Alive\r\n");
      builder.Append("Cookie: session_id=" + session_id + "; session_key=" + session_key + "\r\n");
      builder.Append("\r\n");

      data = builder.ToString();

      write = new byte[data.Length];
      write = System.Text.Encoding.UTF8.GetBytes(data);
      return SendPacket(write, ip, 80);
      #endregion
    }

    /// <summary>
    /// Opens a TCP connection, sends the bytes, and reads until the peer sends zero bytes, then
    /// closes. Failures at each stage are wrapped in SocketErrorException naming the host and port.
    /// </summary>
    public string SendPacket(byte[] packet, string ipAddressDestination, int port)
    {
      var socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
      socket.ReceiveTimeout = 10000;
      socket.DontFragment = true;
      // IPAddress.Parse needs a literal IP address; a host name throws FormatException here,
      // before the wrapped connect.
      IPEndPoint ipEndPoint = new IPEndPoint(IPAddress.Parse(ipAddressDestination), port);
      try
      {
        socket.Connect(ipAddressDestination, port);
      }
      catch (Exception ex)
      {
        throw new SocketErrorException($"Failed to connect to host: {ipAddressDestination}:{port}", ex);
      }

      try
      {
        socket.SendTo(packet, SocketFlags.None, ipEndPoint);
      }
      catch (Exception ex)
      {
        throw new SocketErrorException($"Failed to send to host: {ipAddressDestination}:{port}", ex);
      }

      EndPoint endPointReceive = new IPEndPoint(IPAddress.Any, 0);

      string model = string.Empty;
      byte[] buffer = new byte[10240];
      int donwloaded = 0;
      // The loop ends only when the device closes the connection. Otherwise the 10-second
      // ReceiveTimeout makes ReceiveFrom throw, and that exception is rethrown wrapped.
      do
      {
        try
        {
          donwloaded = socket.ReceiveFrom(buffer, ref endPointReceive);

          // Each chunk is decoded as ASCII, so non-ASCII bytes come out as '?'.
          model += System.Text.Encoding.ASCII.GetString(buffer, 0, donwloaded);
        }
        catch (Exception ex)
        {
          throw new SocketErrorException($"Failed to receive package to host: {ipAddressDestination}:{port}", ex);
        }
      } while (donwloaded != 0);

      try
      {
        // A failure to close is also wrapped, so a response that was fully read is not returned in
        // that case.
        socket.Close();
      }
      catch (Exception ex)
      {
        throw new SocketErrorException($"Failed to disconnect to host: {ipAddressDestination}:{port}", ex);
      }

      return model;
    }
  }
}
