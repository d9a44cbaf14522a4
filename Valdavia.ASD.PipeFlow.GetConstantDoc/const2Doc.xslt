<?xml version="1.0" encoding="utf-8"?>
<!-- Turns the XML of GetConstantDoc into an HTML page: one table per type, one row per constant. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes"/>
  <xsl:template match="/DocumentConstants">
    <html>
      <body>
        <xsl:for-each select="Type">
          <h2><xsl:value-of select="@Name"/></h2>
          <table border="1">
            <tr><th>Name</th><th>Value</th><th>Summary</th></tr>
            <xsl:for-each select="Constant">
              <tr>
                <td><xsl:value-of select="Name"/></td>
                <td><xsl:value-of select="Value"/></td>
                <td><xsl:value-of select="normalize-space(Summary)"/></td>
              </tr>
            </xsl:for-each>
          </table>
        </xsl:for-each>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
