<?xml version="1.0" encoding="utf-8"?>
<!-- The application merged with its contact data, as elements only, under the DTD the case folder carries. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" encoding="UTF-8" indent="yes" doctype-system="DTD/trademark-application.dtd"/>
  <xsl:template match="*">
    <xsl:element name="{local-name()}"><xsl:apply-templates/></xsl:element>
  </xsl:template>
</xsl:stylesheet>
