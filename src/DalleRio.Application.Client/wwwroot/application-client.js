// Reads an attribute of an element for AccountNavigationWidget.
window.getElementAttributeValue = (element, name) => element.getAttribute(name);
