<!-- Stand-in for the counter page of a Ricoh SP C262SFNw (/counter.asp?Lang=br). -->
<html><head><title>Contador</title></head><body>
<h2>Contador de paginas</h2>
<table>
<tr><td>Impressora</td><td class="v">2100</td><td class="v">900</td><td class="v">1200</td></tr>
<tr><td>Scanner</td><td class="v">150</td><td class="v">70</td><td class="v">80</td></tr>
<tr><td>Duplex Total Page:</td><td>42</td></tr>
</table>
</body></html>
